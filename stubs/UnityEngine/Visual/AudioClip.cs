// Stand-in for UnityEngine.AudioClip: a named sound of a given length (no samples here).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length;
    }
}
