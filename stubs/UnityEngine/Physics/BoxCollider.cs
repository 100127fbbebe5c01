// Stand-in for Unity's BoxCollider: a box of `size` (scaled by the transform) around `center` (local), axis-aligned for raycasts.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 center { get; set; }

        internal override void GetWorldBox(out Vector3 worldCenter, out Vector3 halfExtents)
        {
            worldCenter = transform.TransformPoint(center);
            halfExtents = HalfScaled(size);
        }
    }
}
