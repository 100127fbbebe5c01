// Stand-in for Unity's AudioSource: plays its clip for the clip's length (or loops), in unscaled time; keeps one-shots for the host to read.
namespace UnityEngine
{
    public class AudioSource : Behaviour, IEngineTick
    {
        private AudioClip _clip;
        private bool playing;
        private float playTime;

        /// <summary>The clip Play() plays; changing it stops playback.</summary>
        public AudioClip clip
        {
            get { return _clip; }
            set
            {
                if (value != _clip) playing = false;
                _clip = value;
            }
        }

        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        /// <summary>True while the clip plays (never for a disabled or inactive source).</summary>
        public bool isPlaying
        {
            get
            {
                if (playing && (_clip == null || !isActiveAndEnabled)) playing = false;
                return playing;
            }
        }

        /// <summary>Host side: the last clip given to PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }
        /// <summary>Host side: how many one-shots were played.</summary>
        public int oneShotCount { get; private set; }

        /// <summary>Plays the clip from its start; nothing without a clip or on a disabled source.</summary>
        public void Play()
        {
            if (_clip == null || !isActiveAndEnabled) return;
            playing = true;
            playTime = 0f;
        }

        public void Stop()
        {
            playing = false;
            playTime = 0f;
        }

        /// <summary>Plays a clip over the current one without changing clip or isPlaying.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled) return;
            lastOneShot = clip;
            oneShotCount++;
        }

        void IEngineTick.EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            if (!playing) return;
            if (_clip == null) { playing = false; return; }
            playTime += unscaledDeltaTime;
            float length = _clip.length;
            if (playTime < length) return;
            if (loop && length > 0f)
                playTime %= length;
            else if (!loop)
            {
                playing = false;
                playTime = 0f;
            }
        }
    }
}
