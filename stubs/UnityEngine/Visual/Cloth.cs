// Stand-in for UnityEngine.Cloth: keeps the capsule colliders it would collide with (no simulation).
namespace UnityEngine
{
    public sealed class Cloth : Component
    {
        public CapsuleCollider[] capsuleColliders = new CapsuleCollider[0];
    }
}
