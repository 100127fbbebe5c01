/*
 * Sets the static Instance only when the promo has been watched; otherwise it stays disabled and
 * Instance is left unset. The two click handlers open the serialized rate and more-games URLs.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    [SerializeField]
    private string rateUrl;
    [SerializeField]
    private string moreGamesUrl;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        Instance = this;
    }

    public void RateAppOnClick()
    {
        Application.OpenURL(rateUrl);
    }

    public void MoreGamesOnClick()
    {
        Application.OpenURL(moreGamesUrl);
    }
}
