/// <summary>
/// The tool in hand (CleanGameManager.currentTool, KitchenManager.CurrentTool, DragTool.tool).
/// noTool comes first, so it is the default.
/// </summary>
public enum Tool
{
    noTool,
    nafada,
    wiper,
    soap,
    broom,
    brush,
    menshafa,
    bin,
    brill
}
