// Stand-in for UnityEngine.LineRenderer: keeps its points, colours and widths.
namespace UnityEngine
{
    /// <summary>
    /// Keeps the points in one array whose length is positionCount; unlike Unity, nothing is drawn.
    /// </summary>
    public sealed class LineRenderer : Renderer
    {
        public Vector3[] positions = { Vector3.zero, Vector3.forward };
        public bool useWorldSpace = true;
        public Color startColor = Color.white;
        public Color endColor = Color.white;
        public float startWidth = 1f;
        public float endWidth = 1f;

        public int positionCount
        {
            get { return positions.Length; }
            set { System.Array.Resize(ref positions, value); }
        }

        public void SetVertexCount(int count) { positionCount = count; }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public Vector3 GetPosition(int index) { return positions[index]; }

        // As in Unity, the count stays; only the first positionCount points are taken.
        public void SetPositions(Vector3[] newPositions)
        {
            System.Array.Copy(newPositions, positions, System.Math.Min(newPositions.Length, positions.Length));
        }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }
}
