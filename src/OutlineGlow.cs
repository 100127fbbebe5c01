using UnityEngine;

/// <summary>
/// Switches the glow of its object's GlowObjectCmd: it glows in its GlowColor while this is
/// enabled and showingOutline is set, and not at all (black) otherwise.
/// </summary>
[RequireComponent(typeof(GlowObjectCmd))]
public class OutlineGlow : MonoBehaviour
{
    public bool showingOutline;
    private GlowObjectCmd glow;

    void Awake()
    {
        // RequireComponent puts a GlowObjectCmd beside it when it is added; this covers an object
        // built without one.
        glow = GetComponent<GlowObjectCmd>();
        if (glow == null)
            glow = gameObject.AddComponent<GlowObjectCmd>();
    }

    void Update()
    {
        glow._currentColor = showingOutline ? glow.GlowColor : Color.black;
    }

    void OnDisable()
    {
        glow._currentColor = Color.black;
    }
}
