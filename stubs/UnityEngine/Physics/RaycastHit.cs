// Stand-in for Unity's RaycastHit: what Physics.Raycast hit (collider, distance).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }
}
