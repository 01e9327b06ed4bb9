using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof (ThirdPersonCharacter))]
public class ThirdPersonUserControl : MonoBehaviour
{
    private ThirdPersonCharacter m_Character; // A reference to the ThirdPersonCharacter on the object
    private Transform m_Cam;                  // A reference to the main camera in the scenes transform
    private Vector3 m_CamForward;             // The current forward direction of the camera
    private Vector3 m_Move;                   // the world-relative desired move direction, calculated from the camForward and user input.
    private bool m_Jump;

	private bool crouch;

	private bool faceTarget;
	public bool isFlyMode;
	private bool canFly;
	public bool EnableEditorControls;
	/// <summary>
	/// Read in Update and consumed in FixedUpdate, so physics uses the latest frame's input.
	/// </summary>
	float h;
	float v;

    public void Start()
    {
        // get the transform of the main camera
        if (Camera.main != null)
        {
            m_Cam = Camera.main.transform;
        }
        else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            // we use self-relative controls in this case, which probably isn't what the user wants, but hey, we warned them!
        }

        // get the third person character ( this should never be null due to require component )
        m_Character = GetComponent<ThirdPersonCharacter>();
    }


	public void Update()
	{
		// Crouch comes from the keyboard in both input modes.
		crouch = Input.GetKey(KeyCode.C);
		// EnableEditorControls selects Unity's Horizontal and Vertical axes; otherwise the
		// on-screen joystick axes drive h and v.
		if (!EnableEditorControls) {

			h = CnInputManager.GetAxis ("HorizontalJoystick");
			v = CnInputManager.GetAxis ("VerticalJoystick");

		} else {
		
			h = Input.GetAxis ("Horizontal");
			v = Input.GetAxis ("Vertical");

		}

		if (Input.GetKeyDown (KeyCode.F)) {
			isFlyMode = !isFlyMode;
			// canFly comes from the character's answer, so fly mode may stay off even when
			// isFlyMode is true.
			EnableFlyMode (isFlyMode);
		}

		if (faceTarget) {

			// Once the target is gone, facing stops for good until a new target is set.
			if (PlayerFightHandler.targetedObject == null) {
				faceTarget = false;
				return;
			}
			Quaternion targetRotation;

			targetRotation = Quaternion.LookRotation(PlayerFightHandler.targetedObject.transform.position - transform.position);
				// Keep only yaw so the character turns without tilting toward targets above or
				// below.
				targetRotation.eulerAngles = new Vector3(0,targetRotation.eulerAngles.y,0);
			// A factor of deltaTime * 10 closes about a sixth of the remaining angle per frame at
			// 60 fps.
			transform.rotation = Quaternion.Lerp(transform.rotation,targetRotation,Time.deltaTime * 10);

		}

	}

    // Fixed update is called in sync with physics
    public void FixedUpdate()
    {
	        // calculate move direction to pass to character
	        if(canFly){

				m_Character.FlyManagement (h,v, canFly);

			}
			// canFly does not change between these checks, so exactly one branch runs.
			if (!canFly) {
			// No move is applied while airborne, so direction cannot change mid-air.
			if (m_Character.m_IsGrounded) {
				
				 // Camera forward is flattened and renormalized so camera pitch does not shrink
				 // forward speed.
				 if (m_Cam != null) {
					// calculate camera relative direction to move:
					m_CamForward = Vector3.Scale (m_Cam.forward, new Vector3 (1, 0, 1)).normalized;
					m_Move = v * m_CamForward + h * m_Cam.right;
				} else {
					// we use world-relative directions in the case of no main camera
					m_Move = v * Vector3.forward + h * Vector3.right;
				}

				if (Input.GetKey (KeyCode.LeftShift)) {
					// Holding Left Shift halves speed, e.g. full stick 1 becomes 0.5.
					m_Move *= 0.5f;
				}

				// pass all parameters to the character control script
				m_Character.Move (m_Move, crouch, m_Jump);
				m_Jump = false;
			}
		}
    }

	void OnCollisionEnter(Collision col)
	{
		if (col.collider.CompareTag ("Gangster")) {
			// Only weapon 0 locks onto a gangster on contact.
			if (GetComponent<PlayerFightHandler> ().currentWeapon == 0) {
				PlayerFightHandler.targetedObject = col.collider.gameObject;
				RotateTowardTarget ();
			}
		}
	}

	void OnCollisionExit(Collision col)
	{
		if (col.collider.CompareTag ("Gangster")) {
			// Leaving contact with any gangster clears the shared target, whichever weapon is
			// held.
			PlayerFightHandler.targetedObject = null;
			RotateNormally ();
		}
	}

	public void RotateTowardTarget(){

		faceTarget = true;

	}

	public void RotateNormally(){
		faceTarget = false;
	}

	public void EnableFlyMode(bool status){
		isFlyMode = status;
		canFly = m_Character.EnableFlyMode(status);
	}
}
