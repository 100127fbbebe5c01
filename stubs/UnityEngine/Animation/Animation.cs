// Stand-in for Unity's legacy Animation component: named clip states that play, advance each frame and stop at their end.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEngineTick
    {
        private List<AnimationState> states = new List<AnimationState>();

        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip { get; set; }

        /// <summary>The state with that name, or null.</summary>
        public AnimationState this[string name] => Find(name);

        /// <summary>True while any state plays.</summary>
        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in states)
                    if (s.enabled) return true;
                return false;
            }
        }

        /// <summary>Adds the clip under that name, replacing the clip of a state with the same name.</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null || newName == null) return;
            AnimationState existing = Find(newName);
            if (existing != null)
            {
                existing.clip = clip;
                return;
            }
            states.Add(new AnimationState(newName, clip));
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = Find(name);
            return s != null ? s.clip : null;
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = Find(name);
            return s != null && s.enabled;
        }

        /// <summary>Plays the default clip (the clip property, else the first added); false when there is none.</summary>
        public bool Play()
        {
            AnimationState target = null;
            if (clip != null)
            {
                target = Find(clip.name);
                if (target == null || target.clip != clip)
                {
                    target = null;
                    foreach (AnimationState s in states)
                        if (s.clip == clip) { target = s; break; }
                }
                if (target == null)
                {
                    AddClip(clip, clip.name ?? "");
                    target = Find(clip.name ?? "");
                }
            }
            else if (states.Count > 0)
            {
                target = states[0];
            }
            if (target == null) return false;
            return Play(target.name);
        }

        /// <summary>Stops the other states and restarts the named one at time 0; false if there is no such state.</summary>
        public bool Play(string animation)
        {
            AnimationState target = Find(animation);
            if (target == null)
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState s in states)
            {
                if (s == target) continue;
                s.enabled = false;
                s.time = 0f;
            }
            target.time = 0f;
            target.enabled = true;
            return true;
        }

        private AnimationState Find(string name)
        {
            foreach (AnimationState s in states)
                if (s.name == name) return s;
            return null;
        }

        void IEngineTick.EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            foreach (AnimationState s in states)
                s.Advance(deltaTime);
        }

        internal override void OnCloned()
        {
            List<AnimationState> copy = new List<AnimationState>(states.Count);
            foreach (AnimationState s in states) copy.Add(s.Copy());
            states = copy;
        }
    }
}
