/*
 * Keeps one on-screen log that persists across scene loads: the first instance writes a header
 * entry and later copies destroy themselves. Each Log call writes to the Unity console and appends
 * a new text prefab under content, while LogToIndex rewrites an existing entry by its position.
 * On-screen output is skipped unless the "didWatchPromo" preference is 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class Debugger : MonoBehaviour {
    public static Debugger Instance;
    public Transform content;
    public GameObject textPrefab;
    
    private static string console = "<color=#00ffffff><B>Debugger:</B></color>";

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo") != 1) {
            this.enabled = false;
            return;
        }
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instantiate(textPrefab, content);
            // The prefab just instantiated is the last child, so childCount - 1 picks it.
            content.GetChild(content.childCount - 1).GetComponent<Text>().text = "<color=CYAN><b>Debugger:</b></color> ";
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

    }
    
    /// <summary>
    /// Debugs in console the string.
    /// </summary>
    public void Log(string msg)
    {
        Log("Unkown Source", msg);
    }
    /// <summary>
    /// Debugs the objName: 
    /// followed by the msg.
    /// </summary>
    public void Log(string objName , string msg)
    {
        Debug.Log(objName + ": " + msg);
        // Instance stays null when Awake bailed out on the preference, so only the console line is
        // written then.
        if (Instance != null)
        {
            Instantiate(textPrefab, content);
            content.GetChild(content.childCount - 1).GetComponent<Text>().text = "\n<color=#e67e22><b>" + objName + ":</b></color> " + msg;
        }
    }

    public void LogToIndex(string objName, string msg, int index)
    {
        Debug.Log(objName + ": " + msg);
        if (Instance != null)
        {
            // Index 0 is the header entry made in Awake.
            content.GetChild(index).GetComponent<Text>().text = "\n<color=#e74c3c><b>" + objName + ":</b></color> " + msg;
        }
    }
}
