/*
 * Shakes the camera once Shake is called. Each LateUpdate jitters the rotation around the one
 * captured by Shake, by random offsets that shrink with the decay. When the shake ends, the
 * camera's local pose is zeroed.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {
    public float shake_intensity = 1.0f;
    private Vector3 originPosition;
    private Quaternion originRotation;
    public float shake_decay;
    public bool isDriverViewCam;
    // Starts true, so nothing shakes until Shake is called.
    public bool isShaked = true;

    // Update is called once per frame
    void LateUpdate () {
	    if(!isShaked){
	        // While the driver view is on, nothing changes, and the shake stays pending until that
	        // view is turned off.
	        if (shake_intensity > 0 && !isDriverViewCam){
	            transform.rotation = new Quaternion(
	            originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .2f,
	            originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .2f,
	            originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .2f,
	            originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .2f);
	            // With Shake's values, intensity goes from 0.11 down by 0.02 a frame, so the
	            // jitter lasts 6 frames before it reaches -0.01.
	            shake_intensity -= shake_decay;
	        }
	        else if(shake_intensity <= 0 && !isShaked){
	            isShaked = true;
	            // Half a second later the camera's local position and angles are zeroed, which
	            // puts it back on its parent's pose.
	            Invoke("ResetCameraPosRot",0.5f);
	        }
	    }
	}

    void ResetCameraPosRot(){
        GetComponent<Camera>().transform.localPosition = Vector3.zero;
        GetComponent<Camera>().transform.localEulerAngles = Vector3.zero;
    }

    public void Shake() {
        originPosition = transform.position;
        originRotation = transform.rotation;
        shake_intensity = .11f;
        shake_decay = 0.02f;
        isShaked = false;
    }

    public void EnableDriverViewCam(bool status){
        isDriverViewCam = status;
    }
}
