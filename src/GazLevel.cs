/*
 * Clicking this object during the kitchen's gaz state takes 2500 diamonds, or shows the guide if
 * the player has fewer. It then hides the fire, shows the wash-dishes tutorial, disables all
 * guides and moves the kitchen to washDishes, whose state change shows the panel and advances the
 * camera path.
 */
using UnityEngine;

public class GazLevel : MonoBehaviour
{
    [SerializeField] private AudioClip effect;
    [SerializeField] private GameObject fire;
    [SerializeField] private GameObject washDishesTutorial;

    static public int diamondsNeeded = 2500;

    private void OnMouseDown()
    {
        Debug.Log(KitchenManager.Instance.CurrentState);

        if (KitchenManager.Instance.CurrentState != KitchenState.gaz)
            return;

        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }
        if (effect != null)
            AudioManager.Instance.PlayEffect(effect);
        DiamondsManager.Instance.SubPoints(diamondsNeeded);
        washDishesTutorial.SetActive(true);
        FindObjectOfType<GuidesManager>().DisableAllGuides();
        fire.SetActive(false);
        KitchenManager.Instance.CurrentState = KitchenState.washDishes;
    }
}
