/*
 * Keeps one audio controller alive across scenes, with a music source and an effects source.
 * Effects play either one-shot or looped. Looped effects are blocked until the "didWatchPromo"
 * preference equals 1, and so is any music change while the promo clip is playing. ToggleMusic
 * flips the shared volume between 0 and 1 for every object tagged Music and updates the button
 * sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;


public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    /// <summary>
    /// Static, so the mute state outlives scene loads; ToggleMusic only ever sets it to 0 or 1.
    /// </summary>
    public static float volume = 1;
    public Sprite mutedSprite, unmutedSprite;
    public Image button;
    public AudioSource music, sfx;

    // Use this for initialization
    void Awake()
    {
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

    public void PlayEffect(AudioClip effect)
    {
        sfx.PlayOneShot(effect, 1);
    }

    public void PlayLoopedEffect(AudioClip effect)
    {
        if(PlayerPrefs.GetInt("didWatchPromo",0)!=1)
        {
            return;
        }
        sfx.clip = effect;
        sfx.loop = true;
        sfx.volume = 1;
        sfx.Play();
    }

    public void StopLoopedEffect()
    {
        sfx.Stop();
        sfx.clip = null;
    }

    public void ChangeBackGroundMusic(AudioClip clip)
    {
        if(music.clip == LevelsSelectionScript.Instance.promoClip && PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            return;
        }

        // Restarts playback only when the clip differs or the music has stopped, so repeated calls
        // with the current clip leave it playing.
        if (music.clip != clip || !music.isPlaying)
        {
            music.clip = clip;
            music.Play();
        }
    }

    public void ToggleMusic()
    {
        if(volume == 1)
        {
            foreach (GameObject music in GameObject.FindGameObjectsWithTag("Music"))
            {
                music.GetComponent<AudioSource>().volume = 0;
            }
            volume = 0;
            button.sprite = mutedSprite;
        }
        else
        {
            foreach (GameObject music in GameObject.FindGameObjectsWithTag("Music"))
            {
                music.GetComponent<AudioSource>().volume = 1;
            }
            volume = 1;
            button.sprite = unmutedSprite;
        }
    }
}
