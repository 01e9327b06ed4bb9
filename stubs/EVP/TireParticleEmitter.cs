// Stand-in for EVP's TireParticleEmitter: emits tire smoke on a ground material.
using UnityEngine;

namespace EVP
{
    public class TireParticleEmitter : MonoBehaviour
    {
    }
}
