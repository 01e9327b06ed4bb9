// Stand-in for UnityEngine.Texture and Texture2D: image assets, referenced by name only (no pixels here).
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
