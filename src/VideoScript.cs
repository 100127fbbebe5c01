/*
 * Plays the video and sets the volume to 0.75 each time a camera renders the object.
 */
using UnityEngine;

public class VideoScript : MonoBehaviour
{
    private void OnWillRenderObject()
    {
        GetComponent<UnityEngine.Video.VideoPlayer>().Play();

        GetComponent<AudioSource>().volume = 0.75f;
    }
}
