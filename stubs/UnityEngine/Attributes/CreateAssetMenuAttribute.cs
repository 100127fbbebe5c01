// Stand-in for Unity's CreateAssetMenu attribute: an editor Assets-menu entry (no effect here).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : System.Attribute
    {
    }
}
