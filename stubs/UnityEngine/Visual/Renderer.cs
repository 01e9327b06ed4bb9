// Stand-in for UnityEngine.Renderer, MeshRenderer and SkinnedMeshRenderer: keeps enabled and its materials;
// visible while enabled, active and inside some enabled camera's view.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        // Unity hands out the renderer's own material, creating one when there is none.
        public Material material
        {
            get
            {
                if (sharedMaterial == null) sharedMaterial = new Material();
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }

        // A copy of the array, as in Unity: edits reach the renderer only when the array is set back.
        public Material[] materials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); }
        }

        public bool isVisible
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy) return false;
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.Sees(transform.position)) return true;
                }
                return false;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
