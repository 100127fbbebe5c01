/*
 * Button handler that passes its own object to AdsManager.UnlockButton.
 */
using UnityEngine;

public class UnlockButtonScript : MonoBehaviour
{
    public void OnClick_UnlockButton()
    {
        AdsManager.Instance.UnlockButton(gameObject);
    }
}
