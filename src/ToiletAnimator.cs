/*
 * Holds a static Instance and controls the toilet Animator's speed. Pause counts stages, setting
 * hasUsedPrill on the first and hasUsedBrush on the second, then stops the looped sound and
 * freezes the animation. Resume sets the speed back to 1; ToiletButton calls it once hasUsedBrush
 * is set. MoveToNextLevel advances the camera path, charges ShafataWater.diamondsNeeded and shows
 * the clean panel.
 */
using UnityEngine;

public class ToiletAnimator : MonoBehaviour
{
    [SerializeField]
    private AudioClip cleanSifonEffect;

    [SerializeField]
    private AudioClip waterSifonEffect;

    public GameObject toiletButtonGuide;
    public GameObject toiletBrushGuide;
    /// <summary>
    /// Static, so the count carries over scene loads within a run; a third or later pause sets
    /// neither flag.
    /// </summary>
    private static int level;
    public static bool hasUsedPrill;
    public static bool hasUsedBrush;

    private Animator animator;
    public GameObject cleanPanel;

    public static ToiletAnimator Instance;

    void Awake()
    {
        Instance = this;
        animator = GetComponent<Animator>();
    }

    public void ShowBrushGuide()
    {
        toiletBrushGuide.SetActive(true);
    } 
    public void ShowButonGuide()
    {
        toiletButtonGuide.SetActive(true);
    }

    public void Pause()
    {
        level++;
        if(level == 1)
        {
            hasUsedPrill = true;
        }
        else if (level == 2)
        {
            hasUsedBrush = true;
        }
        AudioManager.Instance.StopLoopedEffect();
        animator.speed = 0;
    }

    public void Resume()
    {
        animator.speed = 1;
    }

    public void MoveToNextLevel()
    {
        CameraOnPath.Instance.SetNextPoint();
        DiamondsManager.Instance.SubPoints(ShafataWater.diamondsNeeded);
        cleanPanel.SetActive(true);
    }

    public void PlayCleanEffect()
    {
        AudioManager.Instance.PlayLoopedEffect(cleanSifonEffect);
    }

    public void PlaySifonButtonEffect()
    {
        AudioManager.Instance.PlayEffect(waterSifonEffect);
    }
}
