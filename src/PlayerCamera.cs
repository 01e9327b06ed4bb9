using UnityEngine;

/// <summary>
/// The main camera's orbit around the player. It stays behind and above the target, looking at
/// it; the touchpad axes turn it around the target, and the pitch stays within yMinLimit and
/// yMaxLimit. The shooting camera comes closer and sits over the right shoulder; leaving it
/// restores the pitch limits set at Awake.
/// </summary>
public class PlayerCamera : MonoBehaviour
{
    public Transform target;
    [SerializeField] float distance = 5f;
    [SerializeField] float height = 1.5f;
    [SerializeField] float shootingDistance = 2.5f;
    [SerializeField] float shoulderOffset = 0.6f;
    [SerializeField] float xSpeed = 120f;
    [SerializeField] float ySpeed = 60f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    float x;
    float y = 15f;
    bool isShooting;
    float normalYMinLimit;
    float normalYMaxLimit;

    void Awake()
    {
        normalYMinLimit = yMinLimit;
        normalYMaxLimit = yMaxLimit;
    }

    void Start()
    {
        // Starts right behind the target.
        if (target)
        {
            x = target.eulerAngles.y;
        }
    }

    void LateUpdate()
    {
        // The ragdoll the camera follows after death may be gone.
        if (!target)
        {
            return;
        }

        x += CnInputManager.GetAxis("Mouse X") * xSpeed * Time.deltaTime;
        y -= CnInputManager.GetAxis("Mouse Y") * ySpeed * Time.deltaTime;
        y = Mathf.Clamp(y, yMinLimit, yMaxLimit);

        Quaternion rotation = Quaternion.Euler(y, x, 0f);
        Vector3 lookPoint = target.position + Vector3.up * height;
        float dist = distance;
        if (isShooting)
        {
            lookPoint += rotation * Vector3.right * shoulderOffset;
            dist = shootingDistance;
        }

        transform.rotation = rotation;
        transform.position = lookPoint - rotation * Vector3.forward * dist;
    }

    public void ShootingCamera_Status(bool status)
    {
        isShooting = status;
        if (!status)
        {
            yMinLimit = normalYMinLimit;
            yMaxLimit = normalYMaxLimit;
        }
    }
}
