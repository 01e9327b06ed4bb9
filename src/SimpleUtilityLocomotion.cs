/*
 * Sets the character's yaw relative to the orbit camera while keeping its own pitch and roll. For
 * example, a camera yaw of 90 with Angle 45 gives 135, and an offset of 0 faces the camera's
 * direction.
 */
using UnityEngine;

public class SimpleUtilityLocomotion : MonoBehaviour {
	public GameObject MainOrbitCamera;
    public void RotateWithReferenceToCamera(float Angle)
    {
        Quaternion TargetAngle;
        TargetAngle =Quaternion.Euler(transform.eulerAngles.x, MainOrbitCamera.transform.eulerAngles.y+Angle, transform.eulerAngles.z);
            transform.rotation = TargetAngle;
        

    }
    public void CenteralizeCameraOnPlayerBack()
    {
        RotateWithReferenceToCamera(0f);
    }
}
