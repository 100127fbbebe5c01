/*
 * Plays the level-1 tutorial only if the promo flag is set and the hasWatchedTutLevel1 pref is
 * not. It does so by showing the first child and playing TutorialAnimation. The public methods
 * toggle RotateMoveCamera.isControlling. SetHasWatchedTutorial stores the pref, so later loads
 * skip the tutorial.
 */
using UnityEngine;

public class Room1Tutorial : MonoBehaviour {
    public RotateMoveCamera rotCam;
    private Animation anim;
    private bool hasWatchedTutLevel1;
    private void Awake() {
        hasWatchedTutLevel1 = PlayerPrefs.GetInt("hasWatchedTutLevel1", 0) == 1;
        anim = GetComponent<Animation>();
        if (!hasWatchedTutLevel1 && PlayerPrefs.GetInt("didWatchPromo", 0) == 1) {
            transform.GetChild(0).gameObject.SetActive(true);
            anim.Play("TutorialAnimation");
        }
    }
    public void DisableControllingCamera() {
        RotateMoveCamera.isControlling = false;
    }
    public void SetHasWatchedTutorial() {
        Debug.Log("Completed Tutorial 01");
        hasWatchedTutLevel1 = true;
        PlayerPrefs.SetInt("hasWatchedTutLevel1", 1);
        RotateMoveCamera.isControlling = true;
    }
}
