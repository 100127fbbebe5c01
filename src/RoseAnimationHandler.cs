/*
 * Holds the "Take 001" clip frozen at startTime until the camera reaches path index 2 or
 * animTriggered is set. It then plays the clip while disabling the interactable buttons and
 * lowering the music. Once the clip passes endTime, it restores buttons and music, resumes
 * PromoEvents, activates activatables and advances the camera. After that it either freezes and
 * disables itself or destroys its object. PlayAudioByIndex picks voice clips by language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoseAnimationHandler : MonoBehaviour {
    [SerializeField]
    private float startTime;
    [SerializeField]
    private float endTime;
    [Space]
    [SerializeField]
    private AudioClip[] englishVoices;
    [Space]
    [SerializeField]
    private AudioClip[] arabicVoices;
    private Animation anim;
    public bool disActivate;
    public bool animTriggered = false;
    private List<Button> buttons = new List<Button>();
    [Space]
    public GameObject[] activatables;
    private void Start() {
        anim = GetComponent<Animation>();
        anim.Play();
        // Starting the clip and then setting speed to 0 leaves it posed at startTime.
        anim["Take 001"].time = startTime;
        anim["Take 001"].speed = 0;
    }
    private void Update() {
        if (CameraOnPath.index == 2 || animTriggered) {
            // The speed check makes the button capture run only on the first triggering frame.
            if (anim["Take 001"].speed != 1) {
                buttons.Clear();
                Button[] all = FindObjectsOfType<Button>();
                foreach (Button item in all) {
                    // Only buttons that were interactable are recorded, so the restore never
                    // enables buttons that were already off.
                    if (item.interactable) {
                        buttons.Add(item);
                        item.interactable = false;
                    }
                }
                anim["Take 001"].speed = 1;
                AudioManager.Instance.music.volume = AudioManager.Instance.music.volume > 0 ? 0.05f : 0;
            }

        }
        // This runs once the time passes endTime; when disActivate keeps the object, speed zero
        // holds the time there and this script turns itself off, so the restore and SetNextPoint
        // run once.
        if (anim["Take 001"].time >= endTime) {
            QuitAppManager.Instance.SetPlayOrWatch(true);
            foreach (Button b in buttons) {
                b.interactable = true;
            }
            AudioManager.Instance.music.volume = AudioManager.Instance.music.volume > 0 ? 1 : 0;

            if (FindObjectOfType<PromoEvents>() != null) {
                FindObjectOfType<PromoEvents>().ResumeAnimation();
            }
            foreach (GameObject go in activatables) {
                go.SetActive(true);
            }
            if (disActivate) {
                anim["Take 001"].speed = 0;
                enabled = false;
            }
            else {
                Destroy(gameObject);
            }
            if (CameraOnPath.Instance != null) {
                CameraOnPath.Instance.SetNextPoint();
            }
        }
    }
    public void PlayAudioByIndex(int index) {
        // Requests are ignored while a clip is playing, so one voice line never cuts off another.
        // The index must be valid in whichever array the language selects.
        if (GetComponent<AudioSource>().isPlaying) {
            return;
        }
        if (LanguageManager.isEnglish) {

            GetComponent<AudioSource>().clip = englishVoices[index];
            GetComponent<AudioSource>().Play();
        }
        else {

            GetComponent<AudioSource>().clip = arabicVoices[index];
            GetComponent<AudioSource>().Play();
        }
    }
    private void OnDisable() {
        // Buttons are restored here too, so disabling or destroying the object mid-clip does not
        // leave the UI locked.
        QuitAppManager.Instance.SetPlayOrWatch(true);

        foreach (Button b in buttons) {
            b.interactable = true;
        }
    }
}
