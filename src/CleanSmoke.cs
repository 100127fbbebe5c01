/*
 * Tracks one dirty object that is cleaned in two stages: soaping, then wiping. CheckSoap fades the
 * material. Once every soapOverWallRoom2 below it has soap, it enables the colliders and marks the
 * object soaped. CheckManshafa fades it by one share per call, charges diamonds, and destroys it
 * when one child or none remains, after CleanGameManager checks for completion. Awake disables the
 * component unless "didWatchPromo" is 1.
 */
using UnityEngine;

public class CleanSmoke : MonoBehaviour
{
    [SerializeField]
    AudioClip effect;
    /// <summary>
    /// A static count of instances that passed the promo check in Awake; it is shared across scenes
    /// and never reset here.
    /// </summary>
    public static int smokeCount;
    /// <summary>
    /// These costs are static so that CleanWater can read the same values.
    /// </summary>
    public static int diamondsNeededForBathroom = 555;
    public static int diamondsNeededForRoom2 = 750;

    /// <summary>
    /// Cached once in Awake and used as the divisor, so each fade step removes 1/childCount of the
    /// alpha.
    /// </summary>
    int childCount;
    public bool hasSoapOn;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        childCount = transform.childCount;
        smokeCount++;
        print(smokeCount);
    }

    public void CheckSoap(float alpha)
    {
        #region dikkalsh elsabon 3 itneen
        Color targetColor = GetComponent<Renderer>().material.color;
        // Example: with 4 children and alpha 0.2, the alpha drops by 0.05 per call and the clamp
        // keeps it between 0.4 and 1.
        targetColor.a -= alpha / childCount;
        targetColor.a = Mathf.Clamp(targetColor.a, 0.4f, 1);
        GetComponent<Renderer>().material.color = targetColor;
        #endregion

        foreach (soapOverWallRoom2 soap in GetComponentsInChildren<soapOverWallRoom2>())
        {
            // If any child is still unsoaped, the call ends after fading, and the colliders stay
            // as they are.
            if (!soap.hasSoapOn)
            {
                return;
            }
        }
        // GetComponentsInChildren also returns this object's own colliders, so those get enabled
        // too.
        foreach (Collider col in GetComponentsInChildren<Collider>())
        {
            col.enabled = true;
        }
        AudioManager.Instance.PlayEffect(effect);
        hasSoapOn = true;
        return;
    }

    public void CheckManshafa()
    {
        if(LevelsManager.levelsName.Equals("Bathroom"))
        {
            // In the Bathroom level every call charges diamondsNeededForBathroom and moves the
            // camera on; other levels charge diamondsNeededForRoom2 only when the object is
            // destroyed.
            DiamondsManager.Instance.SubPoints(diamondsNeededForBathroom);
            FindObjectOfType<ToiletAnimator>().cleanPanel.SetActive(true);
            CameraOnPath.Instance.SetNextPoint();
        }
        Color alpha = GetComponent<Renderer>().material.color;
        alpha.a -= 1f / childCount;
        GetComponent<Renderer>().material.color = alpha;

        if (transform.childCount <= 1)
        {
            CleanGameManager.Instance.CheckIfFinished();
            if (!LevelsManager.levelsName.Equals("Bathroom"))
            {
                CameraOnPath.Instance.SetNextPointAfter2Seconds();
                DiamondsManager.Instance.SubPoints(diamondsNeededForRoom2);
            }

            AudioManager.Instance.PlayEffect(effect);
            Destroy(gameObject);
        }
    }
}
