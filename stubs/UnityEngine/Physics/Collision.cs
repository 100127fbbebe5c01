// Stand-in for Unity's Collision: the other object of a collision, built by the host and sent with OnCollisionEnter.
namespace UnityEngine
{
    public class Collision
    {
        /// <summary>A collision with that collider's object.</summary>
        public Collision(Collider collider)
        {
            this.collider = collider;
            gameObject = collider != null ? collider.gameObject : null;
        }

        /// <summary>A collision with that object (its Collider, if any).</summary>
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
            collider = gameObject != null ? gameObject.GetComponent<Collider>() : null;
        }

        public GameObject gameObject { get; private set; }
        public Collider collider { get; private set; }
        public Transform transform => gameObject != null ? gameObject.transform : null;
    }
}
