// Stand-in for UnityEngine.UI.RawImage: keeps its texture.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }
}
