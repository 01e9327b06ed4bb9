using UnityEngine;

/// <summary>
/// Aiming for the player. lookObj is the point the guns fire at. While a weapon is held and
/// autoRotate is on, the player turns (yaw only) to face it. The target cursor is hidden while
/// driving.
/// </summary>
public class IKControl : MonoBehaviour
{
    public bool hasWeapon;
    public bool autoRotate;
    public Transform lookObj;
    public GameObject targetCursor;

    void Update()
    {
        if (hasWeapon && autoRotate)
        {
            Vector3 direction = lookObj.position - transform.position;
            direction.y = 0f;
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime * 10);
            }
        }
    }

    public void TargetCursor_Status(bool status)
    {
        targetCursor.SetActive(status);
    }
}
