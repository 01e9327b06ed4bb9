/*
 * Runs the grapple. Pressing "Grapple" turns the player to face along the camera, stops locomotion
 * and starts the grapple pose. ThrowGrappleHook then raycasts from the fight handler's fire point
 * along the aim direction, records the hit, draws the rope and classifies the target. A hit enemy
 * is pulled by damage and an explosive ramp is detonated. A light rigidbody becomes a Drag, a
 * climbable surface becomes a Jump, and anything else is None. While HookObject is set, LateUpdate
 * acts on that type each frame. None releases after 0.2 s, Drag holds the pull pose until
 * ApplyForceOnDynamicObject, and Jump flies the player kinematically to the point, where an
 * airborne arrival switches to climbing. NullifyGrapple clears the hook and collapses the rope.
 */
using UnityEngine;
using EVP;
using UnityEngine.UI;

public class GrapplingHook : MonoBehaviour {
	[Header ("Assign the Point from where you want to start grapple")]
    public GameObject GrapplingHand;
    public RaycastHit GrapplingRaycaster;
    /// <summary>
    /// GrapplingPoint, its normal and GrapplingObject are filled in by ThrowGrappleHook and read by
    /// LateUpdate.
    /// </summary>
    [HideInInspector]public Vector3 GrapplingPoint;
	[HideInInspector]public Vector3 GrapplingPointNormal;
	[HideInInspector]public GameObject GrapplingObject; 
    public LayerMask LayersToGraple;
    public float GrapplingDistance;
    LineRenderer grappleRope;
	GrappleAndClimbingAnimationHandler animationManager;
    SimpleUtilityLocomotion utilitylocomotionManager;
    ClimbingMechanics climbingMechanics;
    GroundCheck groundChecker;
    PlayerFightHandler playerFightHandler;
	Rigidbody rigidBody;
	/// <summary>
	/// Chooses which branch LateUpdate runs for the current hook.
	/// </summary>
	[HideInInspector] public GrappleMovement grappleMovementType;
	[Header ("This is the maximum weight of a rigidbody that can be pulled")]
	public float MaximumWeight;
	[HideInInspector] public bool HookObject;
	[Header ("Offset for position Grapling on Hand")]
	public Vector3 grapplingHandOffset;
	public float ObjectPullForce=2000;
	public float FlySpeed = 20;
	[Header("Maximum Climb Distance from ground")]
	public float DistanceThreshold = 0.4f;
	public GameObject DestinationRaycaster;
	public LayerMask DestinationLayer;
	public Vector3 StartLerpPosition;
	public GameObject sleropObject;
	GameObject InstanceReference;
	AudioSource audioSource;
	public AudioClip GrappleSound;
	[Header ("Extra Interpolation of Player To Target While Going Grapple From Climbing")]
	public float ExtraPolationToTarget=0.2f;
	[Header ("This is grapple rope scale effected by player scale so start is 0.03f Better")]
	public float GrappleWidth = 0.03f;
	[Header ("The Distance point lower to the original point player is approaching")]
	public float GrapplePointOffset=0.6f;
	[HideInInspector] public bool GrapplingTried, Check;
	[HideInInspector]public bool Flying;
	public bool AllowDrag;

    public Vector2 GrappleAimOffset = Vector2.zero;
	[Header("For Debugging Only")]
	public Text t;
	// Use this for initialization
	void Start () {
     
        playerFightHandler= GetComponent<PlayerFightHandler>();
		groundChecker = GetComponent<GroundCheck>();
		animationManager = GetComponent<GrappleAndClimbingAnimationHandler>();
		climbingMechanics = GetComponent<ClimbingMechanics>();
		utilitylocomotionManager = GetComponent<SimpleUtilityLocomotion>();
		grappleRope =GetComponent <LineRenderer>();
		audioSource = GetComponent <AudioSource>();
		rigidBody = GetComponent<Rigidbody> ();
        // Scaled once by the x scale in Start: 0.03 on a character with scale 2 gives a 0.06 rope.
        GrappleWidth *= transform.localScale.x;
        grappleRope.SetWidth(GrappleWidth, GrappleWidth);
    }
    public void ResetGrappleRope()
    {
        // Collapsing both endpoints to the origin hides the rope without disabling the
        // LineRenderer.
        grappleRope.SetPositions(new Vector3[2] { Vector3.zero, Vector3.zero });

    }
    public void ThrowGrappleHook()
    {
		Ray ray =Camera.main.ScreenPointToRay(new Vector3(Screen.width/2f+GrappleAimOffset.x,Screen.height/2f+GrappleAimOffset.x,0));
        // No layer mask is passed, so any collider can be hit; the layer is tested afterwards
        // against LayersToGraple.
        if (Physics.Raycast(playerFightHandler.fireRaycastStartPoint.position,playerFightHandler.AimDirection(), out GrapplingRaycaster, GrapplingDistance))
        {
			// A release still pending from the last hook must not clear this one.
			CancelInvoke("NullifyGrapple");
			GrapplingPoint = GrapplingRaycaster.point;
			GrapplingObject = GrapplingRaycaster.transform.gameObject;
				SingeltonBase<SoundManager>.Instance.GrappleSound();
	            grappleRope.SetPosition(0, GrapplingHand.transform.position+grapplingHandOffset);
				grappleRope.SetPosition(1,GrapplingPoint);
				grappleRope.SetColors( Color.blue,Color.black);
				if (GrapplingObject) {
					// Set before the layer test, so even a rejected hit reaches LateUpdate's None
					// case, which releases it after 0.2 s.
					HookObject = true;
					if (!IsInLayerMask (GrapplingObject.transform.gameObject.layer, LayersToGraple)) {
						grappleMovementType=GrappleMovement.None;
						return;
					}
					// Checks the root object, so hitting any child collider of an enemy counts.
					if(GrapplingObject.transform.root.gameObject.GetComponent<HealthEnemy>())
					{
					
					Invoke("PullHuman",0.2f);
					// None lets LateUpdate release the hook while the pull pose plays and
					// PullHuman runs.
					grappleMovementType=GrappleMovement.None;
					animationManager.SetPullObjectPose();
						return;
					}


					if (GrapplingObject.GetComponent<Rigidbody> ()) {

						// The ramp test comes before the mass test, so a ramp part explodes
						// whatever its mass.
						if(GrapplingObject.transform.parent&&	GrapplingObject.transform.parent.gameObject.tag.Equals("ExplosiveRamp"))
						{
							grappleMovementType=GrappleMovement.None;
							GrapplingObject.transform.parent.GetComponent<ExplosiveRamp>().TNT_Explosion();
							return;
						}

						Rigidbody r = GrapplingObject.GetComponent<Rigidbody> ();
						// With MaximumWeight 50, a mass of 40 is dragged, while a mass of 80
						// becomes a Jump on a climbable layer and None elsewhere.
						if (r.mass <= MaximumWeight) {
							grappleMovementType = GrappleMovement.Drag;
							if(GrapplingObject.GetComponentInChildren<EnterCar>())
							{
								GrapplingObject.GetComponentInChildren<EnterCar>().EnableEddy();
							}
							// Rope hidden at once; LateUpdate redraws it on the next frame while
							// the hook holds.
							ResetGrappleRope ();
							
						} else if (IsInLayerMask (GrapplingObject.layer, climbingMechanics.CLimbableObjects)) {
							grappleMovementType=GrappleMovement.Jump;
							// Records where the flight starts.
							StartLerpPosition = transform.position;
						} else {
							grappleMovementType=GrappleMovement.None;
						}
					}
					else if (IsInLayerMask (GrapplingObject.layer, climbingMechanics.CLimbableObjects)) {
						grappleMovementType=GrappleMovement.Jump;
						StartLerpPosition = transform.position;
					} else {
						grappleMovementType=GrappleMovement.None;
					}
				}
			}
    }
	public void RotateToGrapplePoint()
	{
		// Faces opposite the hit surface's normal, that is, into the wall.
		transform.rotation 	= Quaternion.LookRotation (-GrapplingRaycaster.normal);

	}
    public void ResetGrapplingHook()
    {
        animationManager.SetGrapplingPose(false);
    }
	// Update is called once per frame
	void Update () {
        if (CnInputManager.GetButtonDown("Grapple"))
        {
            utilitylocomotionManager.CenteralizeCameraOnPlayerBack();

            animationManager.SetForward(0f);
            animationManager.SetTurn(0f);

            animationManager.SetGrapplingPose(true);
            GrapplingTried = true;
        }
        if (GrapplingTried)
        {
            GrapplingTried = false;
        }

	}
    public void PullHuman()
    {
		// Damages the hooked enemy through its root HealthEnemy, then drops the grapple pose.
		GrapplingObject.transform.root.gameObject.GetComponent<HealthEnemy>().ApplyDamage(transform.gameObject,100,250,true);
        ResetGrapplingHook();
    }
    public static bool IsInLayerMask(int layer, LayerMask layermask)
    {
        // The mask is unchanged after OR-ing in the layer's bit only if that bit was already set.
        // For layer 8, mask 0x100 gives true and mask 0x200 gives 0x300, which is false.
        return layermask == (layermask | (1 << layer));
    }

	public void ApplyForceOnDynamicObject()
	{
		if (grappleMovementType == GrappleMovement.Drag) {
			// Pulls toward the player as a velocity change at the hooked point. For a 10-unit gap,
			// force 2000 and a 0.02 s frame, the change is 400.
			GrapplingObject.GetComponent<Rigidbody>().AddForceAtPosition((transform.position-GrapplingObject.transform.position) * ObjectPullForce * Time.deltaTime, GrapplingPoint,ForceMode.VelocityChange);
			// The hook is released straight after the pull, so each hook delivers a single
			// impulse.
			NullifyGrapple ();
			AllowDrag=false;
			animationManager.ResetPullObjectPose();

		}
	}

	public void NullifyGrapple ()
	{
		// Clearing HookObject stops LateUpdate's per-type handling, and its else branch then keeps
		// calling this every frame.
		HookObject = false;
		GrapplingObject = null;

		ResetGrappleRope();
	}
	public void EnableGravityEffect(bool b)
	{
        rigidBody.useGravity = b;
	}
	public void AllowGravity()
	{
		EnableGravityEffect (true);
	}
	void LateUpdate () {
		if (HookObject) {
			if (GrapplingObject) {
				grappleRope.SetColors(Color.black,Color.black);
				switch (grappleMovementType) {
		
				case GrappleMovement.None:
					// The IsInvoking guard stops a new release being queued on every frame while
					// one is pending.
					if(!IsInvoking("NullifyGrapple"))
						Invoke ("NullifyGrapple",0.2f);
						break;

				case GrappleMovement.Drag:
					animationManager.SetPullObjectPose();
				break;

				case GrappleMovement.Jump:
					SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.airEffect_Status(true);
				Flying = true;
				// Kinematic with gravity off, so the MoveTowards steps are not fought by physics.
				GetComponent<Rigidbody>().isKinematic=true;

				EnableGravityEffect (false);

				
				// FlySpeed is in units per second.
				transform.position =Vector3.MoveTowards (transform.position, GrapplingPoint, FlySpeed * Time.deltaTime);
				animationManager.SetFlying (true);
						if(Vector3.Distance(GrapplingPoint,transform.position)<= DistanceThreshold)
						{

							SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.airEffect_Status(false);

							GetComponent<Rigidbody>().isKinematic=false;
							Flying=false;
						
							animationManager.SetFlying (false);
							// Only an airborne arrival turns into climbing; a grounded arrival
							// just ends the flight.
							if(!groundChecker.isGrounded)
							{
						climbingMechanics.SetClimbingState ();
							RotateToGrapplePoint();
							// Snaps exactly onto the point 0.2 s later, closing the remaining gap
							// of up to DistanceThreshold.
							if(!IsInvoking("AssignToPosition"))
								Invoke("AssignToPosition",0.2f);
						if(t)
							t.text =DistanceFromPoint()  + " units";;
						
							
							}
							// The hook is released on arrival, so the Jump branch runs only until
							// this point.
							NullifyGrapple();
						}
					break;
				}
			
				// Rope endpoints follow the hand each frame the hook holds.
				grappleRope.SetPosition(0, GrapplingHand.transform.position+grapplingHandOffset);
				grappleRope.SetPosition(1,GrapplingPoint);
			}
		}
	
		else {

			// With no hook, the rope is kept collapsed every frame.
			NullifyGrapple();
		}
	}

	void	AssignToPosition()
	{
		// PlayerCamera is off during the snap and is turned back on 0.1 s later by InvokeCamera.
		SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().enabled = false;
		transform.position =GrapplingPoint;
		if(!IsInvoking("InvokeCamera"))
			Invoke("InvokeCamera",0.1f);
	}
	void InvokeCamera()
	{
		SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().enabled = true;
	}
    float DistanceFromPoint()
    {
        return Vector3.Distance(GrapplingPoint, transform.position);
    }
}
