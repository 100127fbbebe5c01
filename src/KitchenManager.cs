/*
 * Runs the kitchen level as a singleton; its CurrentState setter calls OnStateChange only on a
 * real change. Each change writes 10 under LastUnlockedLeve and shows the bottom banner. Per state
 * it then toggles the wash-dishes panel, advances CameraOnPath for gaz, washDishes and dinner,
 * shows the dinner panel or fires the scene animator's Trigger. CurrentTool is the static that
 * DragTool sets and clears.
 */
using UnityEngine;

public class KitchenManager : MonoBehaviour
{
    public static KitchenManager Instance;
    [SerializeField] private GameObject sofraPanel;
    [SerializeField] private Animator sceneAnimator;
    [SerializeField] private GameObject washDishesPanel;

    /// <summary>
    /// Static, so it is shared by every DragTool and keeps its value between scenes.
    /// </summary>
    public static Tool CurrentTool;

    private KitchenState currentState;

    public KitchenState CurrentState
    {
        get => currentState;
        set
        {
            if (currentState == value)
                return;
            currentState = value;
            OnStateChange();
        }
    }

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        Instance = this;
        // Instance is set before any state is assigned; Awake sets water and Start then switches
        // to animation, which fires the animator trigger.
        CurrentState = KitchenState.water;
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        CurrentState = KitchenState.animation;
    }

    void OnStateChange()
    {
        PlayerPrefs.SetInt("LastUnlockedLeve", 10);
        AdsManager.Instance.ShowBotBanner();
        switch (currentState)
        {
            case KitchenState.water:
                washDishesPanel.SetActive(false);
                break;
            case KitchenState.gaz:
                washDishesPanel.SetActive(false);
                CameraOnPath.Instance.SetNextPoint();
                break;
            case KitchenState.washDishes:
                AdsManager.Instance.ShowTopBanner();
                washDishesPanel.SetActive(true);
                CameraOnPath.Instance.SetNextPoint();
                break;
            case KitchenState.clean:
                washDishesPanel.SetActive(false);
                break;
            case KitchenState.dinner:
                sofraPanel.SetActive(true);
                CameraOnPath.Instance.SetNextPoint();
                washDishesPanel.SetActive(false);
                break;
            case KitchenState.animation:
                washDishesPanel.SetActive(false);
                sceneAnimator.SetTrigger("Trigger");
                break;
        }
    }
}
