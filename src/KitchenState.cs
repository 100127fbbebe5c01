/// <summary>
/// The kitchen's stages. water starts at 1, so the default value (0) is none of them and both
/// KitchenManager's Awake (water) and Start (animation) are real changes.
/// </summary>
public enum KitchenState
{
    water = 1,
    gaz,
    washDishes,
    clean,
    dinner,
    animation
}
