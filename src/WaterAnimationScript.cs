/*
 * Hooks for animation events in the water scene. The in and out events each wait one second, then
 * set the kitchen state to water or gaz and show guide 0 or 2. The other hooks pause or resume the
 * Animator, show the game object and destroy the ShafataWater object.
 */
using UnityEngine;

public class WaterAnimationScript : MonoBehaviour
{
    public GameObject game;

    public void WaterInEvent()
    {
        Invoke("InEvent", 1);
    }

    public void WaterOutEvent()
    {
        Invoke("OutEvent", 1);
    }

    void InEvent()
    {
        KitchenManager.Instance.CurrentState = KitchenState.water;
        FindObjectOfType<GuidesManager>().SetGuideOnIndex(0);
    }

    void OutEvent()
    {
        KitchenManager.Instance.CurrentState = KitchenState.gaz;
        FindObjectOfType<GuidesManager>().SetGuideOnIndex(2);
    }

    public void Pause()
    {
        GetComponent<Animator>().speed = 0;
    }

    public void Resume()
    {
        GetComponent<Animator>().speed = 1;
    }

    public void ShowGame()
    {
        game.SetActive(true);
    }

    public void StopShafata()
    {
        Destroy(FindObjectOfType<ShafataWater>().gameObject);
    }
}
