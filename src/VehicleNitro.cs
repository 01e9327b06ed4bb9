/*
 * Pushes the rigidbody forward along its own axis while its speed is below maxVelocity. In Impulse
 * mode, Update adds an instant velocity change once per key press. In Acceleration mode,
 * FixedUpdate adds mass-independent acceleration on every physics step the key is held.
 */
using UnityEngine;
public class VehicleNitro : MonoBehaviour
{
    public Mode mode;
    public float value = 10.0f;
    public float maxVelocity = 50f;
    public KeyCode key = KeyCode.N;

    private Rigidbody m_rigidbody;

    void OnEnable()
    {
        m_rigidbody = GetComponent<Rigidbody>();
    }
    void Update()
    {
        if (mode == Mode.Impulse)
        {
            if (Input.GetKeyDown(key) && m_rigidbody.velocity.magnitude < maxVelocity)
            {
                m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.VelocityChange);
            }
        }
    }
    void FixedUpdate()
    {
        if (mode == Mode.Acceleration)
        {
            if (Input.GetKey(key) && m_rigidbody.velocity.magnitude < maxVelocity)
            {
                m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.Acceleration);
            }
        }
    }

    //--// ENUMERATORS
    public enum Mode { Acceleration, Impulse }
}
