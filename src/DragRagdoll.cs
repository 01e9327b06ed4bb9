using UnityEngine;

public class DragRagdoll : MonoBehaviour {

	public Rigidbody ragdollPart;
	public float Force=300;
	
	public void ApplyRagdollKill(GameObject BodyPart,Vector3 Direction,Vector3 point,ForceMode forceMode)
	{
		GetComponent<Animator>().enabled=false;
		// Force is scaled by frame time, so the push depends on frame rate.
		ragdollPart.AddForceAtPosition(Direction * Force * Time.deltaTime,point);
	}
}
