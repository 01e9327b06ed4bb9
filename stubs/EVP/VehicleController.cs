// Stand-in for EVP's VehicleController: moves its object each fixed step from its throttle, brake and steer inputs (a simple speed model); a paused RigidbodyPause holds it still.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float maxSteerAngle = 35f;
        public float acceleration = 8f;       // m/s² at full throttle
        public float brakeDeceleration = 20f; // m/s² at full brake or handbrake
        public float rollingDeceleration = 1f;
        public float maxSpeed = 50f;
        public float maxReverseSpeed = 10f;
        public float wheelBase = 2.5f;

        public float steerInput;     // -1 (left) to 1 (right)
        public float throttleInput;  // -1 (reverse) to 1 (forward)
        public float brakeInput;     // 0 to 1
        public float handbrakeInput; // 0 to 1

        private float m_speed;
        private float m_steerAngle;

        // Forward speed in m/s, negative when going backwards.
        public float speed
        {
            get { return m_speed; }
        }

        // The front wheels' angle in degrees.
        public float steerAngle
        {
            get { return m_steerAngle; }
        }

        void FixedUpdate()
        {
            RigidbodyPause rigidbodyPause = GetComponent<RigidbodyPause>();
            if (rigidbodyPause != null && rigidbodyPause.enabled && rigidbodyPause.pause)
                return;
            float dt = Time.fixedDeltaTime;

            m_speed += Mathf.Clamp(throttleInput, -1f, 1f) * acceleration * dt;
            float braking = Mathf.Max(Mathf.Clamp01(brakeInput), Mathf.Clamp01(handbrakeInput)) * brakeDeceleration;
            m_speed = Mathf.MoveTowards(m_speed, 0f, (braking + rollingDeceleration) * dt);
            m_speed = Mathf.Clamp(m_speed, -maxReverseSpeed, maxSpeed);

            m_steerAngle = Mathf.Clamp(steerInput, -1f, 1f) * maxSteerAngle;
            // Yaw rate of a car with this wheel base: speed / wheelBase * tan(steer angle).
            float yawRate = m_speed / wheelBase * Mathf.Tan(m_steerAngle * Mathf.Deg2Rad) * Mathf.Rad2Deg;
            transform.Rotate(0f, yawRate * dt, 0f);
            transform.position += transform.forward * m_speed * dt;
            Rigidbody body = GetComponent<Rigidbody>();
            if (body != null)
                body.velocity = transform.forward * m_speed;
        }

        // Stops the vehicle and sets it upright, keeping its heading.
        public void ResetVehicle()
        {
            m_speed = 0f;
            transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
        }
    }
}
