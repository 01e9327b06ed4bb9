// Stand-in for UnityEngine.AudioListener: the global volume and pause switch, kept as values.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
