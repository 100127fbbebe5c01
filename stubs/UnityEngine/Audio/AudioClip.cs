// Stand-in for Unity's AudioClip: a plain asset with a name and a length in seconds (samples / frequency).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }

        /// <summary>Length of the clip in samples per channel.</summary>
        public int samples { get; private set; }
        /// <summary>Sample rate in Hz.</summary>
        public int frequency { get; private set; }
        /// <summary>Length in seconds.</summary>
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.frequency = frequency;
            return clip;
        }
    }
}
