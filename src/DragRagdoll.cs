/*
 * Turns off the Animator so physics takes over, then pushes the assigned rigidbody with Direction
 * scaled by Force at the given point.
 */
using UnityEngine;

public class DragRagdoll : MonoBehaviour {

	public Rigidbody ragdollPart;
	public float Force=300;
	
	public void ApplyRagdollKill(GameObject BodyPart,Vector3 Direction,Vector3 point,ForceMode forceMode)
	{
		GetComponent<Animator>().enabled=false;
		ragdollPart.AddForceAtPosition(Direction * Force,point,forceMode);
	}
}
