// The host's part of loading a scene, as Unity's deserializer does it: objects made inactive under their root,
// serialized fields set by name, blank placeholders for art; the caller then activates the root.
using UnityEngine;

public static class Build
{
    /// <summary>A new object under parent (a UI object gets a RectTransform).</summary>
    public static GameObject Node(string name, GameObject parent = null, bool ui = false, string tag = "Untagged")
    {
        GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.tag = tag;
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>An inactive root, so nothing wakes before its fields are set.</summary>
    public static GameObject Root(string name)
    {
        GameObject root = Node(name);
        root.SetActive(false);
        return root;
    }

    /// <summary>Adds a component and sets its serialized fields from name, value pairs.</summary>
    public static T Add<T>(this GameObject go, params object[] fields) where T : Component
    {
        T component = go.GetComponent<T>() is T existing && typeof(T) == existing.GetType() ? existing : go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            Engine.Set(component, (string)fields[i], fields[i + 1]);
        return component;
    }

    /// <summary>A blank sound of the given length.</summary>
    public static AudioClip Clip(string name, float seconds = 1)
    {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    /// <summary>An Animation holding blank clips of the given name and length pairs.</summary>
    public static Animation Clips(this GameObject go, params object[] clips)
    {
        Animation animation = go.Add<Animation>();
        for (int i = 0; i < clips.Length; i += 2)
            animation.AddClip(new AnimationClip((string)clips[i], (float)clips[i + 1]), (string)clips[i]);
        return animation;
    }

    /// <summary>A blank material of that name.</summary>
    public static Material Material(string name)
    {
        return new Material(Shader.Find("Standard")) { name = name };
    }
}
