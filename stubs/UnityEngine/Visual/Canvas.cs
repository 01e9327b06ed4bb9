// Stand-in for UnityEngine.Canvas: the uGUI root; only its enabled switch matters here.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }
}
