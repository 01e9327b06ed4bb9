/*
 * Each frame it casts a ray along GroundCheckObject's local down axis, up to MaximumGroundHeight,
 * against GroundLayer. The result is cached in isGrounded, which climbing and grappling read. The
 * static Instance refers to whichever instance ran Start last.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {

	
	public GameObject GroundCheckObject;
	public float MaximumGroundHeight;
	public static GroundCheck Instance;
	public bool VisualizeRaycast;
	public LayerMask GroundLayer;
	public bool isGrounded;
	// Use this for initialization
	void Start () {
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if (VisualizeRaycast) {
		Debug.DrawRay(GroundCheckObject.transform.position, -GroundCheckObject.transform.up * MaximumGroundHeight,Color.green);

		}
		isGrounded =IsGrounded ();
	}

	bool IsGrounded()
	{
		return (Physics.Raycast (GroundCheckObject.transform.position, -GroundCheckObject.transform.up, MaximumGroundHeight,GroundLayer));
	}
}
