// Stand-in for UnityEngine's legacy ParticleEmitter and EllipsoidParticleEmitter: keep their emission range.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public float minEmission;
        public float maxEmission;
    }

    public sealed class EllipsoidParticleEmitter : ParticleEmitter
    {
    }
}
