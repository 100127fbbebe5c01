using UnityEngine;

/// <summary>
/// A persistent singleton for the quit dialog, which shows either its play or its watch part.
/// </summary>
public class QuitAppManager : MonoBehaviour
{
    public static QuitAppManager Instance;
    public bool isPlaying;
    [SerializeField] private GameObject playObject, watchObject;

    void Awake()
    {
        // The first instance survives scene loads, and later copies destroy themselves.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// true while a level is played, false while the promo is watched.
    /// </summary>
    public void SetPlayOrWatch(bool isPlaying)
    {
        this.isPlaying = isPlaying;
        if (playObject != null)
            playObject.SetActive(isPlaying);
        if (watchObject != null)
            watchObject.SetActive(!isPlaying);
    }
}
