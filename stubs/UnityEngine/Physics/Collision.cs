// Stand-in for Unity's Collision: the other object of a collision, built by the host and sent with OnCollisionEnter.
namespace UnityEngine
{
    public class Collision
    {
        /// <summary>A collision with that object.</summary>
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject != null ? gameObject.transform : null;
    }
}
