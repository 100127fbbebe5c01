/*
 * On first viewing, shows the skip button after five seconds by whitening its Image. Clicking
 * stores didWatchPromo and loads build scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SkipPromoScript : MonoBehaviour
{
    private void Start()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
            Invoke(nameof(ShowButton), 5.0f);
        else
            Destroy(gameObject);
    }

    private void ShowButton()
    {
        GetComponent<Image>().color = Color.white;
    }

    public void OnClick_SkipPromo()
    {
        PlayerPrefs.SetInt("didWatchPromo", 1);
        SceneManager.LoadScene(1);
    }
}
