// Stand-in for UnityEngine.Sprite: a named image asset (no pixels here).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
