using UnityEngine;

/// <summary>
/// The language button. Arabic unless English is chosen; texts pick it up when next shown.
/// </summary>
public class LanguageManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives the button and every script reads the same language.
    /// </summary>
    public static bool isEnglish;

    public void ChangeLanguage()
    {
        isEnglish = !isEnglish;
    }
}
