/*
 * Shows a loading bar whose fill grows by 3 per second, with a percentage label. Near the end it
 * activates levelToLoad, and when the bar is full it hides the loading screen. Awake takes the
 * first child Text as the label and its parent's Image as the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    public GameObject levelToLoad;
    Image bar;
    Text percentage;

    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        bar = GetComponentInChildren<Text>().transform.parent.GetComponent<Image>();
        percentage = GetComponentInChildren<Text>();
    }

    void Update()
    {
        bar.fillAmount += Time.deltaTime * 3;
        // The cast truncates, so a fill of 0.456 shows "45%".
        percentage.text = (int)(bar.fillAmount * 100) + "%";

        // The fill reaches 0.9 after about 0.3 seconds; from then on levelToLoad is activated
        // every frame until the screen is hidden.
        if (bar.fillAmount >= .9f)
        {
            levelToLoad.SetActive(true);

        }
        if (bar.fillAmount >= 1f)
        {
            // Image clamps fillAmount at 1, so this is reached after about a third of a second and
            // hides the object two levels up.
            transform.parent.parent.gameObject.SetActive(false);
        }
    }
}
