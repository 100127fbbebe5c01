// Stand-in for Unity's Collider: an enableable component; Physics.Raycast treats it as a 1-unit box (scaled) at its transform.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // World-space axis-aligned box used by Physics.Raycast.
        internal virtual void GetWorldBox(out Vector3 center, out Vector3 halfExtents)
        {
            center = transform.position;
            halfExtents = HalfScaled(new Vector3(1f, 1f, 1f));
        }

        internal Vector3 HalfScaled(Vector3 size)
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(System.Math.Abs(size.x * s.x) * 0.5f,
                               System.Math.Abs(size.y * s.y) * 0.5f,
                               System.Math.Abs(size.z * s.z) * 0.5f);
        }
    }
}
