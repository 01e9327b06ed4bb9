// Stand-in for UnityEngine.Gizmos: editor drawing; does nothing here.
namespace UnityEngine
{
    /// <summary>
    /// Each method has an empty body, unlike Unity, which draws the shape in the editor's Scene
    /// view.
    /// </summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
