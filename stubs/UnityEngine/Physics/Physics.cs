// Stand-in for UnityEngine.Physics and RaycastHit: ray and sphere queries over the enabled colliders of active objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Physics
    {
        const int AllLayers = -1;
        const int DefaultRaycastLayers = ~(1 << 2);

        public static bool queriesHitTriggers = true;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hitInfo;
            return Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // The nearest hit along the ray. Colliders the ray starts inside of are not hit, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            if (direction.sqrMagnitude == 0f) return false;
            Vector3 dir = direction.normalized;
            bool found = false;
            foreach (Collider c in Candidates(layerMask))
            {
                Vector3 min, max, normal;
                float distance;
                // Every collider, spheres and capsules included, is tested as its axis-aligned
                // world box, so rays can hit near corners where Unity's exact shape test would
                // miss.
                c.WorldBox(out min, out max);
                if (!RayBox(origin, dir, min, max, out distance, out normal)) continue;
                if (distance > maxDistance || (found && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit(c, origin + dir * distance, normal, distance);
                found = true;
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            var result = new List<Collider>();
            foreach (Collider c in Candidates(layerMask))
                if ((c.ClosestBoxPoint(position) - position).sqrMagnitude <= radius * radius)
                    result.Add(c);
            return result.ToArray();
        }

        static IEnumerable<Collider> Candidates(int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled) continue;
                if (c.isTrigger && !queriesHitTriggers) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                yield return c;
            }
        }

        // Slab test of a ray (unit direction) against a box; distance and the normal of the face entered.
        static bool RayBox(Vector3 origin, Vector3 dir, Vector3 min, Vector3 max, out float distance, out Vector3 normal)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            distance = 0f;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(dir[i]) < 1e-8f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / dir[i];
                float t2 = (max[i] - origin[i]) / dir[i];
                Vector3 n = Vector3.zero;
                n[i] = -1f;
                if (t1 > t2)
                {
                    float t = t1; t1 = t2; t2 = t;
                    n[i] = 1f;
                }
                if (t1 > enter) { enter = t1; normal = n; }
                if (t2 < exit) exit = t2;
                if (enter > exit) return false;
            }
            if (enter < 0f) return false;
            distance = enter;
            return true;
        }
    }

    public struct RaycastHit
    {
        Collider m_Collider;
        Vector3 m_Point;
        Vector3 m_Normal;
        float m_Distance;

        internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
        {
            m_Collider = collider;
            m_Point = point;
            m_Normal = normal;
            m_Distance = distance;
        }

        public Collider collider { get { return m_Collider; } }
        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
        public Rigidbody rigidbody { get { return m_Collider == null ? null : m_Collider.attachedRigidbody; } }
    }
}
