// Stand-in for Unity's AnimationClip: a plain asset with a settable name and length (seconds).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public AnimationClip() { }

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        /// <summary>Length of the clip in seconds.</summary>
        public float length { get; set; }
    }
}
