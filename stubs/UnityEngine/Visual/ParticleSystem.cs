// Stand-in for UnityEngine.ParticleSystem: keeps its settings; Play/Stop set isPlaying and Emit counts particles.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public float emissionRate = 10f;
        public float startRotation;
        // Particles emitted by Emit so far (nothing simulates them).
        public int emittedCount;

        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }

        public void Stop() { playing = false; }

        public void Emit(int count) { emittedCount += count; }
    }
}
