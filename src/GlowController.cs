using System.Collections.Generic;

/// <summary>
/// Keeps the objects that glow. Each GlowObjectCmd registers itself in its Start.
/// </summary>
public static class GlowController
{
    /// <summary>
    /// Shared across scenes, so objects destroyed with an earlier scene are dropped on the next
    /// registration.
    /// </summary>
    public static readonly List<GlowObjectCmd> glowObjects = new List<GlowObjectCmd>();

    public static void RegisterObject(GlowObjectCmd obj)
    {
        glowObjects.RemoveAll(glowObject => glowObject == null);
        glowObjects.Add(obj);
    }
}
