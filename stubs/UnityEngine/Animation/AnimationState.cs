// Stand-in for Unity's AnimationState: one named clip of a legacy Animation, with its time, speed and playing flag.
namespace UnityEngine
{
    public sealed class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        /// <summary>Current time in seconds.</summary>
        public float time { get; set; }
        /// <summary>Playback speed; 0 keeps a playing state frozen.</summary>
        public float speed { get; set; } = 1f;
        /// <summary>The clip's length in seconds.</summary>
        public float length => clip != null ? clip.length : 0f;
        /// <summary>True while the state plays.</summary>
        public bool enabled { get; set; }

        internal AnimationState Copy()
        {
            return new AnimationState(name, clip) { time = time, speed = speed, enabled = enabled };
        }

        // Advances a playing state; it stops at its end (time clamped there), or at 0 when running backwards.
        internal void Advance(float deltaTime)
        {
            if (!enabled || speed == 0f) return;
            time += deltaTime * speed;
            if (speed > 0f && time >= length)
            {
                time = length;
                enabled = false;
            }
            else if (speed < 0f && time <= 0f)
            {
                time = 0f;
                enabled = false;
            }
        }
    }
}
