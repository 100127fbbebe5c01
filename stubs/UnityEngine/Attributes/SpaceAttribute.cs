// Stand-in for Unity's Space attribute: Inspector spacing (no effect here).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : System.Attribute
    {
        public SpaceAttribute() : this(8f)
        {
        }

        public SpaceAttribute(float height)
        {
        }
    }
}
