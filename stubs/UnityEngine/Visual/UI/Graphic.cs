// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: a uGUI element's tint colour.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
