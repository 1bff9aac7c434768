// Stand-in for the Unity engine (UnityEngine): AudioClip, AudioSource and AudioListener as holders of what is set on
// them and whether they play (no sound is made). A clip that does not loop stops after its length.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip() { name = ""; }

        public float length { get; set; } = 1f;
        public int samples { get; set; }
        public int channels { get; set; } = 1;
        public int frequency { get; set; } = 44100;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }

        /// <summary>
        /// GetData and SetData copy no samples and always report success, unlike Unity, where they
        /// read the clip's sample data into the array or write the array into the clip.
        /// </summary>
        public bool GetData(float[] data, int offsetSamples) { return true; }
        public bool SetData(float[] data, int offsetSamples) { return true; }
    }

    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1,
        Custom = 2
    }

    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;
        private bool m_Paused;
        private float m_StartTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public int priority { get; set; } = 128;

        public float time
        {
            get { return m_Playing ? Time.time - m_StartTime : 0f; }
            set { m_StartTime = Time.time - value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused) return false;
                if (!loop && clip != null && Time.time - m_StartTime > clip.length) m_Playing = false;
                return m_Playing;
            }
        }

        public void Play()
        {
            if (!m_Paused) m_StartTime = Time.time;
            m_Playing = true;
            m_Paused = false;
        }

        /// <summary>
        /// The delay is ignored and playback starts at once. In Unity the delay, given in samples,
        /// postpones the start.
        /// </summary>
        public void Play(ulong delay) { Play(); }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
        }

        public void Pause() { if (m_Playing) m_Paused = true; }

        /// <summary>A one-shot sound does not change clip or isPlaying.</summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
