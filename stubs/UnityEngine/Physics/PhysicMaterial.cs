// Stand-in for UnityEngine.PhysicMaterial: a named surface asset.
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
        public PhysicMaterial() { }
        public PhysicMaterial(string name) { this.name = name; }
    }
}
