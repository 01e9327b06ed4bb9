// Stand-in for UnityEngine.Light: keeps its intensity.
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public float intensity = 1f;
    }
}
