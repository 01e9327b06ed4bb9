/*
 * Pairs a physic material with its tire marks, particles, surface kind, grip and drag, and can be
 * edited in the Inspector.
 */
using UnityEngine;
namespace EVP
{
    [System.Serializable]
    public class GroundMaterial
    {
        public PhysicMaterial physicMaterial;
        public TireMarksRenderer marksRenderer;
        public TireParticleEmitter particleEmitter;
        public SurfaceType surfaceType;
        public float grip = 1.0f;
        public float drag = 0.1f;

        //--// ENUMERATORS
        public enum SurfaceType { Hard, Soft };
    }
}
