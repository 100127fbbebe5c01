/*
 * Each time the object is enabled, sets the attached Text's string and font to the Arabic or
 * English pair, following LanguageManager.isEnglish.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogTextLanguageManager : MonoBehaviour
{
    public Font arabicFont, englishFont;
    [TextArea]
    public string arabicText, englishText;

    // Use this for initialization
    void OnEnable()
    {
        Text text = GetComponent<Text>();

        if (LanguageManager.isEnglish == false)
        {
            text.text = arabicText;
            text.font = arabicFont;
        }
        else
        {
            text.text = englishText;
            text.font = englishFont;
        }
    }
}
