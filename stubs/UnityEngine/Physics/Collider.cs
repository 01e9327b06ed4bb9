// Stand-in for UnityEngine's colliders: a shape with a world box (an axis-aligned approximation) that Physics queries test.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        // Half size of the shape in local space, around localCenter.
        internal virtual Vector3 LocalExtents() { return Vector3.zero; }
        internal virtual Vector3 LocalCenter() { return Vector3.zero; }

        // The box around the shape's eight corners after the transform's scale, rotation and position.
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 c = LocalCenter();
            Vector3 e = LocalExtents();
            min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            max = new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3(
                    c.x + ((i & 1) == 0 ? -e.x : e.x),
                    c.y + ((i & 2) == 0 ? -e.y : e.y),
                    c.z + ((i & 4) == 0 ? -e.z : e.z));
                Vector3 p = transform.TransformPoint(corner);
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
        }

        internal Vector3 WorldCenter()
        {
            Vector3 min, max;
            WorldBox(out min, out max);
            return (min + max) * 0.5f;
        }

        // The point of the world box nearest to the given point (the point itself when inside).
        internal Vector3 ClosestBoxPoint(Vector3 point)
        {
            Vector3 min, max;
            WorldBox(out min, out max);
            return Vector3.Max(min, Vector3.Min(max, point));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Vector3 LocalCenter() { return center; }
        internal override Vector3 LocalExtents() { return size * 0.5f; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal override Vector3 LocalCenter() { return center; }
        internal override Vector3 LocalExtents() { return new Vector3(radius, radius, radius); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        // The axis of the capsule: 0 X, 1 Y, 2 Z.
        public int direction = 1;

        internal override Vector3 LocalCenter() { return center; }
        internal override Vector3 LocalExtents()
        {
            Vector3 e = new Vector3(radius, radius, radius);
            e[direction] = Mathf.Max(height * 0.5f, radius);
            return e;
        }
    }

    // Stand-in for UnityEngine.Collider2D: only passed to OnTriggerEnter2D.
    public class Collider2D : Behaviour
    {
    }
}
