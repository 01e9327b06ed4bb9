/*
 * Each frame it raycasts forward from ClimbRaycaster against climbable layers to learn whether a
 * wall is in reach. A second ray from ClimbUpRaycaster finds where the surface ends above. While
 * IsClimbing is set, vertical joystick input climbs onto a ledge when the top is clear, or ends
 * climbing when pushed down on the ground. SetClimbingState, reached from grappling, enters the
 * climb state, and FalsifyClimbing and LeaveClimb exit it. The components cached in Start must sit
 * on the same GameObject.
 */
using UnityEngine;

public class ClimbingMechanics : MonoBehaviour {
	[HideInInspector] public bool CanClimb;
	[HideInInspector] public bool IsClimbing;
	[HideInInspector] public bool ClimbUponTop;
	public GameObject ClimbRaycaster;
	public LayerMask CLimbableObjects;
	public float ObjectDistance;
	GrappleAndClimbingAnimationHandler animationManager;
    SimpleUtilityLocomotion locomotionManager;
	public bool VisualizeRaycast;
	public bool ShoudClimbUpOnObject;
	public GameObject ClimbUpRaycaster;
	public float TopTrackingRange;
	public float ClimbingSpeed=5f;
	public float ClimbForwardOffset = 0.7f;
	[HideInInspector] public GameObject ClimbingBuilding;
    GrapplingHook grapplingManager;
    GroundCheck groundCheck;
    Rigidbody rb;
    float v, h;
	void Start () {
		animationManager = GetComponent<GrappleAndClimbingAnimationHandler>();
        locomotionManager = GetComponent<SimpleUtilityLocomotion>();
        grapplingManager = GetComponent<GrapplingHook>();
        groundCheck = GetComponent<GroundCheck>();
        rb = GetComponent<Rigidbody>();
	}
	public void FalsifyClimbing()
	{
		IsClimbing = false;
		animationManager.ResetClimbup ();
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.flyBtn_Status(true);

		
	}
    public void ApplyClimbingConstraints()
    {
        // Freezes all rotation axes while leaving position free, so physics forces cannot tip the
        // body over.
        rb.constraints =
        RigidbodyConstraints.FreezeRotationX |
        RigidbodyConstraints.FreezeRotationY |
        RigidbodyConstraints.FreezeRotationZ;
    }
    public void ApplyNormalConstraints()
    {
        rb.constraints =
        RigidbodyConstraints.FreezeRotationX |
        RigidbodyConstraints.FreezeRotationY |
        RigidbodyConstraints.FreezeRotationZ;
    }
	// Update is called once per frame
	void Update () {
		// Pins the raycaster to the character's origin each frame so the ray always starts from
		// the body.
		ClimbRaycaster.transform.localPosition = Vector3.zero;
		RaycastHit rayCheck;
		CanClimb = Physics.Raycast (ClimbRaycaster.transform.position, ClimbRaycaster.transform.forward, out rayCheck, ObjectDistance, CLimbableObjects);
		if (CanClimb) {
			// ClimbingBuilding keeps the last wall hit even after CanClimb turns false.
			ClimbingBuilding=rayCheck.transform.gameObject;		
		}
		// True when nothing climbable lies within TopTrackingRange of the upper ray, meaning the
		// wall above has ended.
		ShoudClimbUpOnObject = !Physics.Raycast (ClimbUpRaycaster.transform.position, ClimbUpRaycaster.transform.forward, TopTrackingRange,CLimbableObjects);
		if(IsClimbing)
		{
            ApplyClimbingConstraints();
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.jumpBtn.SetActive(true);

		// The non-short-circuit & evaluates both bools and gives the same result as &&; climbing
		// ends once the character is off the wall and grounded.
		if(!CanClimb&groundCheck.isGrounded)
		{
			IsClimbing=false;
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.flyBtn_Status(true);
		}
		}
		else
		{
            ApplyNormalConstraints();
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.jumpBtn.SetActive(false);

		}
        v = CnInputManager.GetAxis("VerticalJoystick");
        h = CnInputManager.GetAxis("HorizontalJoystick");


		if (VisualizeRaycast) {
		Debug.DrawRay (ClimbRaycaster.transform.position, ClimbRaycaster.transform.forward * ObjectDistance, Color.green);
		Debug.DrawRay (ClimbUpRaycaster.transform.position, ClimbUpRaycaster.transform.forward * TopTrackingRange, Color.green);

			}
		animationManager.SetVerticalClimbingSpeed (v);
		animationManager.SetHorizontalClimbingSpeed (h);
		// Pushing up while the top is clear fires the ledge climb, and ResetLedgeClimbing clears
		// the trigger and flag 0.2 s later.
		if (v > 0) {
			if (IsClimbing&ShoudClimbUpOnObject) {
				animationManager.ClimbUpOnSurface();
				Invoke("ResetLedgeClimbing",0.2f);
			}
		}
		else if (v < 0) {
			// Pushing down on the ground ends climbing and turns gravity back on, which the
			// grapple flight had turned off.
			if (IsClimbing&groundCheck.isGrounded) {			
				IsClimbing=false;
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.flyBtn_Status(true);
				animationManager.SetClimbDown();
                grapplingManager.EnableGravityEffect(true);
            }
		}

	}

    public void LeaveClimb()
    {
        FalsifyClimbing();
        animationManager.SetClimbDown();
        // The ClimbDown bool set just before is cleared 0.7 s later by Reset.
        Invoke("Reset",0.7f);
    }
    void Reset()
    {
        // Cancels any other pending Reset, so repeated LeaveClimb calls collapse into the one that
        // is running.
        CancelInvoke("Reset");
        animationManager.ResetClimbingDown();
    }
	public void MoveBodyForward()
	{
		transform.Translate (0, 0, ClimbForwardOffset);
	}
	
	public void ResetLedgeClimbing()
	{
		animationManager.ResetClimbUpOnSurface ();
		ShoudClimbUpOnObject = false;
	}

	public void MoveWhileClimbing()
	{
    }
	void LateUpdate()
	{
		if (IsClimbing) {
			// Root motion is enabled while climbing so the climb animation moves the body.
			GetComponent<Animator> ().applyRootMotion = true;

			MoveWhileClimbing ();		
		}
	}
	public void MoveUnitsTowardsBuilding(float units,Vector3  GrapplePoint)
	{
		Vector3 direction=Vector3.zero;
		// The if governs only the assignment, so with no ClimbingBuilding the direction stays zero
		// and nothing moves.
		if(	ClimbingBuilding)

		direction =	GrapplePoint-transform.position;
		// units is the fraction of the gap to cover: from (0,0,0) toward (0,10,0) with 0.2 the
		// character moves to (0,2,0).
		direction*=units;
				transform.position +=direction;
	}
	public bool IsInRange(float value, float MinRange , float MaximumRange)
	{
		// The range is half-open: IsInRange(5, 0, 5) is false and IsInRange(0, 0, 5) is true.
		return(MinRange<=value&&value<MaximumRange);
	}
    public void SetPlayerRotation(float YAngle)
    {
        // Replaces only the yaw and keeps the current pitch and roll.
        transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, YAngle, transform.eulerAngles.z));
    }
    public void SetClimbingState()
    {
        Debug.Log("Test");
        // Euler(90,0,0) sets the climb raycaster's world forward axis to straight down.
        ClimbRaycaster.transform.rotation = Quaternion.Euler(90, 0, 0);
        IsClimbing = true;
        animationManager.SetClimbup();
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.flyBtn_Status(false);
    }
}
