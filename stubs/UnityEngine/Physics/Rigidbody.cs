// Stand-in for Unity's Rigidbody: velocity moved each frame, gravity when useGravity, AddForce as one physics step.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public class Rigidbody : Component, IEngineTick
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        /// <summary>A kinematic body is not moved by velocity, gravity or forces.</summary>
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;

        /// <summary>Changes velocity as the force acting over one physics step (Time.fixedDeltaTime).</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            float m = mass > 0f ? mass : 1f;
            float scale;
            switch (mode)
            {
                case ForceMode.Acceleration: scale = Time.fixedDeltaTime; break;
                case ForceMode.Impulse: scale = 1f / m; break;
                case ForceMode.VelocityChange: scale = 1f; break;
                default: scale = Time.fixedDeltaTime / m; break;
            }
            Vector3 v = velocity;
            velocity = new Vector3(v.x + force.x * scale, v.y + force.y * scale, v.z + force.z * scale);
        }

        void IEngineTick.EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            if (isKinematic || deltaTime <= 0f) return;
            Vector3 v = velocity;
            if (useGravity)
            {
                Vector3 g = Physics.gravity;
                v = new Vector3(v.x + g.x * deltaTime, v.y + g.y * deltaTime, v.z + g.z * deltaTime);
                velocity = v;
            }
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + v.x * deltaTime, p.y + v.y * deltaTime, p.z + v.z * deltaTime);
        }
    }
}
