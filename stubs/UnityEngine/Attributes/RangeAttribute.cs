// Stand-in for Unity's Range attribute: an Inspector slider's bounds (not enforced here, as in Unity at run time).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
