// Stand-in for UnityEngine.Collision and ContactPoint: what one collider learns about the other one it touched.
namespace UnityEngine
{
    public class Collision
    {
        Collider m_Collider;
        Vector3 m_RelativeVelocity;
        ContactPoint[] m_Contacts;

        // The contact as the owner of thisCollider sees it: the other collider, the velocity of the other body
        // relative to this one, and one contact point on the other's box, its normal pointing toward this collider.
        public Collision(Collider thisCollider, Collider otherCollider)
        {
            m_Collider = otherCollider;
            Rigidbody mine = thisCollider.attachedRigidbody;
            Rigidbody theirs = otherCollider.attachedRigidbody;
            m_RelativeVelocity = (theirs == null ? Vector3.zero : theirs.velocity) - (mine == null ? Vector3.zero : mine.velocity);
            Vector3 myCenter = thisCollider.WorldCenter();
            Vector3 point = otherCollider.ClosestBoxPoint(myCenter);
            m_Contacts = new[] { new ContactPoint(point, (myCenter - point).normalized, thisCollider, otherCollider) };
        }

        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider.gameObject; } }
        public Transform transform { get { return m_Collider.transform; } }
        public Rigidbody rigidbody { get { return m_Collider.attachedRigidbody; } }
        public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
        public ContactPoint[] contacts { get { return m_Contacts; } }
    }

    public struct ContactPoint
    {
        Vector3 m_Point;
        Vector3 m_Normal;
        Collider m_ThisCollider;
        Collider m_OtherCollider;

        internal ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider)
        {
            m_Point = point;
            m_Normal = normal;
            m_ThisCollider = thisCollider;
            m_OtherCollider = otherCollider;
        }

        public Vector3 point { get { return m_Point; } }
        public Vector3 normal { get { return m_Normal; } }
        public Collider thisCollider { get { return m_ThisCollider; } }
        public Collider otherCollider { get { return m_OtherCollider; } }
    }
}
