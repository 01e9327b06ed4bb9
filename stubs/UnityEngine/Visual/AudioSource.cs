// Stand-in for UnityEngine.AudioSource: keeps its settings; Play/Stop/Pause set isPlaying, nothing is heard.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public float pitch = 1f;
        public float time;
        // The clip last passed to PlayOneShot, for tests to read.
        public AudioClip lastOneShot;

        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            time = 0f;
        }

        public void Stop()
        {
            playing = false;
            time = 0f;
        }

        public void Pause() { playing = false; }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
            playing = true;
        }
    }
}
