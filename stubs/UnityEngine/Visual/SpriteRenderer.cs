// Stand-in for UnityEngine.SpriteRenderer: keeps its sprite and tint colour.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
