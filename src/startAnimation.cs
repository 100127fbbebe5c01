/*
 * Replays the attached Animation's default clip each time the object is enabled.
 */
using UnityEngine;

public class startAnimation : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Animation>().Play();
    }
}
