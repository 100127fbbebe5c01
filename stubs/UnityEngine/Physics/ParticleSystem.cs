// Stand-in for Unity's ParticleSystem: max particle count (also via main), start colour, an emitted count and play/stop state.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private int _maxParticles = 1000;

        /// <summary>The main module; its maxParticles is the system's.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }

            public int maxParticles
            {
                get { return system._maxParticles; }
                set { system.maxParticles = value; }
            }
        }

        /// <summary>Maximum number of particles; never below 0.</summary>
        public int maxParticles
        {
            get { return _maxParticles; }
            set { _maxParticles = value < 0 ? 0 : value; }
        }

        public MainModule main => new MainModule(this);

        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);

        /// <summary>True from creation until Stop.</summary>
        public bool isPlaying { get; private set; } = true;

        /// <summary>Host side: how many particles Emit was asked for in total.</summary>
        public int emittedCount { get; private set; }

        public void Emit(int count)
        {
            if (count > 0) emittedCount += count;
        }

        /// <summary>Stops this system and (withChildren, the default as in Unity) its child systems.</summary>
        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) ps.isPlaying = false;
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            if (!withChildren) return new[] { this };
            return GetComponentsInChildren<ParticleSystem>(true);
        }
    }
}
