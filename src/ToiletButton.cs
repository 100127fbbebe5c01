/*
 * When the promo has been watched, Awake switches to the bathroom music, stores unlock progress,
 * sets play mode and ensures at least 5000 diamonds. Clicking resumes the toilet animation and
 * hides its button guide, but only after hasUsedBrush is set.
 */
using UnityEngine;

public class ToiletButton : MonoBehaviour
{
    [SerializeField]
    private AudioClip sifonEffect;

    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        AudioManager.Instance.ChangeBackGroundMusic(LevelsSelectionScript.Instance.bathroomClip);
        PlayerPrefs.SetInt("LastUnlockedLeve", 15);
        QuitAppManager.Instance.SetPlayOrWatch(true);

        // In a debug build on the named device, or once isQorL is stored, diamonds are raised to
        // int.MaxValue. The flag is stored so that later runs repeat this.
        if (Debug.isDebugBuild && (SystemInfo.deviceName.Equals("QaDevice0001") || PlayerPrefs.GetInt("isQorL", 0) == 1))
        {
            DiamondsManager.Instance.AddPoints(int.MaxValue - DiamondsManager.Instance.diamonds);
            PlayerPrefs.SetInt("isQorL", 1);
        }
        else if (DiamondsManager.Instance.diamonds < 5000)
        {
            DiamondsManager.Instance.AddPoints(5000 - DiamondsManager.Instance.diamonds);
        }
    }

    private void OnMouseDown()
    {
        if (ToiletAnimator.hasUsedBrush)
        {
            FindObjectOfType<ToiletAnimator>().Resume();
            ToiletAnimator.Instance.toiletButtonGuide.SetActive(false);
        }
    }
}
