// Stand-in for the Unity engine's audio (AudioSource, AudioClip): it keeps its settings and whether it
// plays (a clip plays for its length, with Time.time); it makes no sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_StartedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float panLevel { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing) return false;
                if (loop) return true;
                float length = (object)clip != null ? clip.length : 0f;
                return Time.time - m_StartedAt < length;
            }
        }

        public void Play()
        {
            m_Playing = (object)clip != null;
            m_StartedAt = Time.time;
        }

        public void Pause() { m_Playing = false; }
        public void Stop() { m_Playing = false; }
    }
}
