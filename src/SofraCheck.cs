/*
 * Once every child Button is non-interactable, stores LastLevel as 3 unless it is already 5, and
 * shows the next button. SofraSet calls Check after each purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class SofraCheck : MonoBehaviour
{
    [SerializeField]
    GameObject nextButton;

    public void Check()
    {
        CheckChildren();
    }


    bool CheckChildren()
    {
        Button[] buttons = GetComponentsInChildren<Button>();

        foreach (Button b in buttons)
        {
            if (b.interactable == true)
                return false;
        }
        if (PlayerPrefs.GetInt("LastLevel", 0) != 5)
        {
            PlayerPrefs.SetInt("LastLevel", 3);
        }
        nextButton.SetActive(true);
        return true;
    }
}
