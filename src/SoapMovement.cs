/*
 * Lets the player scrub and then soap an object by hovering over it, and rinse the soap off with
 * water. With the brill tool, hovering plays the parent's animation once. After that, with the
 * soap tool, each 50-pixel move adds 15 to the particle limit until it reaches 150. The next move
 * removes the parent's animated child and its last child and marks the soap as on. Running water
 * then drains the particles, and when they are gone the parent's renderers and colliders come back
 * and this object is destroyed.
 */
using UnityEngine;

public class SoapMovement : MonoBehaviour
{
    [SerializeField] private AudioClip effect, brillEffect;
    /// <summary>
    /// Static, so only the first soap application across all instances shows guide 0.
    /// </summary>
    private static bool hasWatchedTut = false;

    private Vector3 initialPoint, screenPoint, offset;
    bool hasBrillOn, hasSoapOn;
    float drain;

    void Update()
    {
        // Written every frame, so the water can only be toggled while soap is on.
        WaterOff.CanUseWater = hasSoapOn;

        if (hasSoapOn)
        {
            if (WaterOff.isWaterOn)
            {
                // 200 particles a second, the part below a whole particle carried to the next frame,
                // so 150 particles clear in 0.75 s.
                drain += 200 * Time.deltaTime;
                this.GetComponent<ParticleSystem>().maxParticles -= (int)drain;
                drain -= (int)drain;
                if (this.GetComponent<ParticleSystem>().maxParticles <= 0)
                {
                    hasSoapOn = false;
                    WaterOff.Instance.TurnOffWater();
                    WaterOff.CanUseWater = false;

                    // Every renderer under the parent needs a Collider, because each one's
                    // collider is enabled here.
                    foreach (Renderer r in transform.parent.GetComponentsInChildren<Renderer>())
                    {
                        r.enabled = true;
                        r.gameObject.GetComponent<Collider>().enabled = true;
                    }

                    Destroy(gameObject);
                }
            }
        }
    }

    private void OnMouseEnter()
    {
        initialPoint = Input.mousePosition;
    }

    private void OnMouseOver()
    {
        if (KitchenManager.CurrentTool == Tool.soap && hasBrillOn && hasSoapOn == false)
        {
            // For example, starting at 105, three moves raise the limit to 120, 135 and 150, and
            // the fourth applies the soap.
            if (Mathf.Abs(Vector3.Distance(Input.mousePosition, initialPoint)) > 50 && this.GetComponent<ParticleSystem>().maxParticles <= 151)
            {
                initialPoint = Input.mousePosition;

                if (this.GetComponent<ParticleSystem>().maxParticles >= 150)
                {
                    if (transform.parent.GetComponentInChildren<Animation>() != null)
                        Destroy(transform.parent.GetComponentInChildren<Animation>().gameObject);
                    Destroy(transform.parent.GetChild(transform.parent.childCount - 1).gameObject);
                    WaterOff.CanUseWater = true;
                    hasSoapOn = true;

                    if (hasWatchedTut == false)
                    {
                        hasWatchedTut = true;
                        GuidesManager.Instance.SetGuideOnIndex(0);
                    }

                    AudioManager.Instance.PlayEffect(effect);
                    KitchenManager.CurrentTool = Tool.noTool;

                }
                else
                {
                    this.GetComponent<ParticleSystem>().maxParticles += 15;
                }
            }
        }
        else
        if (KitchenManager.CurrentTool == Tool.brill)
        {
            Debug.Log("Brill Tool");
            if (hasBrillOn == false)
            {
                Debug.Log("HERE");
                transform.parent.GetComponentInChildren<Animation>().Play();
                hasBrillOn = true;
                AudioManager.Instance.PlayEffect(brillEffect);

                // Hovering calls this every frame, so while the brill is already on, each further
                // frame of hover schedules another clear one second later.
                Invoke("RemoveTool", .5f);
            }
            else
                Invoke("RemoveTool", 1f);
        }
    }

    private void RemoveTool()
    {
        KitchenManager.CurrentTool = Tool.noTool;
    }
}
