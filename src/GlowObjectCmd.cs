/*
 * Gathers every renderer on this object and its children at start, registers with GlowController,
 * and seeds the current colour from GlowColor.
 */
using UnityEngine;

public class GlowObjectCmd : MonoBehaviour
{
    public Color GlowColor;
    public Color _currentColor;
    private Color _targetColor;

    public Color CurrentColor { get { return _currentColor; } }

    public Renderer[] Renderers { get; private set; }

    void Start()
    {
        Renderers = GetComponentsInChildren<Renderer>();
        GlowController.RegisterObject(this);
        
        _currentColor = GlowColor;
    }
}
