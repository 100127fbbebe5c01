using TMPro;
using UnityEngine;

public class AdjustTimeScale : MonoBehaviour
{
    TextMeshProUGUI textMesh;

    void Start()
    {
        textMesh = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        // Scrolling up raises the time scale by 0.1 up to about 1. Scrolling down lowers it only
        // while it is above 0.15 (0.2 reached in float steps is just under .2f), so the floor is
        // about 0.1.
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (Time.timeScale < 1.0f)
            {
                Time.timeScale += .1f;
            }
            // Scaling fixedDeltaTime with timeScale keeps physics at 50 steps per real second. At
            // 0.5 it is 0.01.
            Time.fixedDeltaTime = .02f * Time.timeScale;
            if (textMesh != null)
                textMesh.text = "Time Scale : " + System.Math.Round(Time.timeScale, 2);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (Time.timeScale > .15f)
            {
                Time.timeScale -= .1f;
            }
            Time.fixedDeltaTime = .02f * Time.timeScale;
            if (textMesh != null)
                textMesh.text = "Time Scale : " + System.Math.Round(Time.timeScale, 2);
        }
    }

    /// <summary>
    /// Restores the defaults of 1 and 0.02 when the app quits.
    /// </summary>
    void OnApplicationQuit()
    {
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = .02f;
    }
}
