// Stand-in for UnityEngine.GUI (immediate-mode GUI): draws nothing; buttons are never clicked.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text) { }
        public static bool Button(Rect position, string text) { return false; }
    }
}
