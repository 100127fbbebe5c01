using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>What a player does, sent as the host sends it.</summary>
public static class Play
{
    /// <summary>A fresh engine on a device that has skipped the promo (what OnClick_SkipPromo saves).</summary>
    public static void Fresh()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("didWatchPromo", 1);
    }

    /// <summary>The menu scene with its managers; its level button is clicked and the level loads.</summary>
    public static void Load(string level, GameObject levelRoot)
    {
        Click(Scenes.Menu(level, levelRoot));
        Engine.RunFor(0.5f);
    }

    public static void Click(Button button)
    {
        button.OnPointerClick(new PointerEventData());
    }

    /// <summary>Presses on go at the mouse position, moves to each point a frame at a time, and releases.</summary>
    public static void Drag(GameObject go, params Vector3[] points)
    {
        Input.SetMouseButton(0, true);
        go.SendMessage("OnMouseDown");
        foreach (Vector3 point in points)
        {
            Input.mousePosition = point;
            go.SendMessage("OnMouseDrag");
            Engine.Frame();
        }
        Input.SetMouseButton(0, false);
        go.SendMessage("OnMouseUp");
        Engine.Frame();
    }
}
