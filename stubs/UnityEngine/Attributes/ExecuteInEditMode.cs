// Stand-in for Unity's ExecuteInEditMode attribute: an editor-only hint (no effect here).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : System.Attribute
    {
    }
}
