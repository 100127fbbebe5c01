using UnityEngine;

/// <summary>
/// The level menu. It holds the music of the promo and of the levels that change it.
/// </summary>
public class LevelsSelectionScript : MonoBehaviour
{
    public static LevelsSelectionScript Instance;
    public AudioClip promoClip, dogClip, bathroomClip, kitchenClip;

    void Awake()
    {
        // Set before the promo is watched too: AudioManager compares the music with promoClip
        // exactly then.
        Instance = this;
    }
}
