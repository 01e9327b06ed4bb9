/*
 * Each time the key is pressed, changes the attached rigidbody's velocity at once by velocity
 * units along the normalized direction, whatever its mass. The body is fetched in OnEnable.
 */
using UnityEngine;
namespace EVP
{
    [RequireComponent(typeof(Rigidbody))]
    public class RigidbodyImpulse : MonoBehaviour
    {
        private Rigidbody m_rigidbody;
        public float velocity = 6.0f;
        public Vector3 direction = Vector3.up;
        public KeyCode key = KeyCode.E;
        void OnEnable()
        {
            m_rigidbody = GetComponent<Rigidbody>();
        }
        void Update()
        {
            if (Input.GetKeyDown(key))
            {
                m_rigidbody.AddForce(direction.normalized * velocity, ForceMode.VelocityChange);
            }
        }
    }
}
