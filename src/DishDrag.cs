using UnityEngine;

/// <summary>
/// A dish of the kitchen's wash stage, a child of WashDishesManager. Brill, soap, water and
/// menshafa clean it; when its last wet patch is dried it goes to its next target, where the clean
/// dishes are put.
/// </summary>
public class DishDrag : MonoBehaviour
{
    [SerializeField] private Transform nextTarget;

    /// <summary>
    /// WaterClean calls this when the last wet patch is dried. SetParent acts at once, unlike a
    /// deferred Destroy, so the manager no longer counts this dish and the last one brings dinner.
    /// </summary>
    public void SetNextTarget()
    {
        transform.SetParent(nextTarget);
        transform.position = nextTarget.position;
        transform.rotation = nextTarget.rotation;
        WashDishesManager.Instance.CheckIfFinished();
    }
}
