/*
 * Controls the tap. The particle object's active state is the water's on or off state, copied each
 * frame into the static isWaterOn, and a looped sound is started while the water runs. In the
 * water state, the first paid click costs 2500 diamonds, turns the water off and triggers the
 * Clean animation. After that, clicks toggle the water only while CanUseWater is set. Awake does
 * nothing unless the promo flag is set.
 */
using UnityEngine;

public class WaterOff : MonoBehaviour
{
    [SerializeField] private AudioClip waterEffect;
    [SerializeField] GameObject waterParticle;
    [SerializeField] private Animator waterAnimator;
    public static int diamondsNeeded = 2500;

    public static WaterOff Instance;
    public static bool isWaterOn = true, CanUseWater = false;

    private bool alreadyPressed = false;

    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            this.enabled = false;
            return;
        }

        // Tops the balance up to 5000, so 1200 diamonds gets 3800 added and the 2500 cost can be
        // paid.
        if (DiamondsManager.Instance.diamonds < 5000)
            DiamondsManager.Instance.AddPoints(5000 - DiamondsManager.Instance.diamonds);
        
        Instance = this;

        AudioManager.Instance.ChangeBackGroundMusic(null);
    }

    void Update()
    {
        isWaterOn = waterParticle.activeInHierarchy;

        // The loop starts only when the sound player is idle and holds a different clip, so it is
        // not restarted every frame.
        if (isWaterOn == true && AudioManager.Instance.sfx.clip != waterEffect && !AudioManager.Instance.sfx.isPlaying)
        {
            AudioManager.Instance.PlayLoopedEffect(waterEffect);
        }
    }

    private void OnMouseDown()
    {
        if (KitchenManager.Instance.CurrentState == KitchenState.water && alreadyPressed == false)
        {
            if (DiamondsManager.Instance.diamonds < diamondsNeeded)
            {
                DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            }
            else
            {
                DiamondsManager.Instance.SubPoints(diamondsNeeded);

                AudioManager.Instance.ChangeBackGroundMusic(LevelsSelectionScript.Instance.kitchenClip);

                waterParticle.SetActive(false);
                // Set only after paying, so a failed payment can be tried again.
                alreadyPressed = true;

                FindObjectOfType<GuidesManager>().SetGuideOnIndex(1);

                waterAnimator.SetTrigger("Clean");

            }
        }
        else
        if (CanUseWater)
        {
            waterParticle.SetActive(!waterParticle.activeInHierarchy);
            GuidesManager.Instance.DisableAllGuides();
        }
        else
        {
            GuidesManager.Instance.DisableAllGuides();
        }

        // Runs on every click, whichever branch was taken.
        AudioManager.Instance.StopLoopedEffect();
    }

    public void TurnOffWater()
    {
        waterParticle.SetActive(false);
        AudioManager.Instance.StopLoopedEffect();
    }
}
