/*
 * Moves the kitchen to the dinner state once this object has no children left. If the promo flag
 * in PlayerPrefs is not 1, it disables itself and leaves Instance unset.
 */
using UnityEngine;

public class WashDishesManager : MonoBehaviour
{
    public static WashDishesManager Instance;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            this.enabled = false;
            return;
        }
        Instance = this;
    }

    public void CheckIfFinished()
    {
        if (transform.childCount <= 0)
        {
            KitchenManager.Instance.CurrentState = KitchenState.dinner;
        }
    }

}
