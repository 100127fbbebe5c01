// Stand-in for Unity's Animator: a playback speed and named trigger parameters (no state machine).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>Playback speed; 0 freezes the animator.</summary>
        public float speed { get; set; } = 1f;

        /// <summary>Sets the trigger; it reads back as true through GetBool.</summary>
        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public bool GetBool(string name)
        {
            bool value;
            return parameters.TryGetValue(name, out value) && value;
        }

        internal override void OnCloned()
        {
            parameters = new Dictionary<string, bool>(parameters);
        }
    }
}
