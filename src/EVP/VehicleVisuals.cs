/*
 * Each frame, turns the steering wheel model about its local z axis in proportion to the vehicle's
 * current steer angle.
 */
using UnityEngine;

namespace EVP
{
    [RequireComponent(typeof(VehicleController))]
    public class VehicleVisuals : MonoBehaviour
    {

        [Header("Steering wheel")]
        public Transform steeringWheel;
        public float degreesOfRotation = 420.0f;
        VehicleController m_vehicle;

        void OnEnable()
        {
            m_vehicle = GetComponent<VehicleController>();
        }

        // Update is called once per frame
        void Update()
        {
            if (steeringWheel != null)
            {
                Vector3 rot = steeringWheel.localEulerAngles;
                // Full lock one way gives -0.5 × 420 = -210 degrees and the other way +210, so
                // degreesOfRotation is the lock-to-lock turn; half lock gives -105.
                rot.z = -0.5f * degreesOfRotation * m_vehicle.steerAngle / m_vehicle.maxSteerAngle;
                steeringWheel.localEulerAngles = rot;
            }
        }
    }

}
