/*
 * Sets the quality level from system memory at start. If the level is 1 or higher, it then enables
 * and re-renders every reflection probe in the scene.
 */
using UnityEngine;

public class QualityScript : MonoBehaviour
{
    private bool hasPressedOnce = false;

    void Start()
    {
        ChooseQuality();

        // ChooseQuality has to run first, because this check reads the level it just set.
        if (QualitySettings.GetQualityLevel() >= 1)
        {
            ReflectionProbe[] reflectionProbes = FindObjectsOfType<ReflectionProbe>();
            foreach (ReflectionProbe item in reflectionProbes)
            {
                item.enabled = true;
                item.RenderProbe();
            }
        }
    }

    private void ResetHasPressed()
    {
        hasPressedOnce = false;
    }

    private void ChooseQuality()
    {
        // For example, a device reporting 1536 MB gets level 0 and one reporting 4096 MB gets
        // level 1.
        int qualityLevel = 0;

        // Dispositivos cu memorie mai mica de 2 GB - quality: LOW
        if (SystemInfo.systemMemorySize < 2048)
            qualityLevel = 0;
        else
        {
            // Restul dispozitivelor - quality: MEDIUM
            qualityLevel = 1;
        }

        QualitySettings.SetQualityLevel(qualityLevel);
        Debug.Log("Quality: " + qualityLevel);

    }
}
