/*
 * Wraps the character's Animator so other components set parameters through methods instead of
 * string names, which must match the controller. Triggers such as Climbup, ClimbOnSurface and
 * PullObject stay set until a transition uses them or the paired Reset method clears them. Bools
 * and floats hold their value until set again. anim is cached in Start from the same GameObject,
 * and SetVerticalClimbingSpeed is the only method that checks it before use.
 */
using UnityEngine;

public class GrappleAndClimbingAnimationHandler : MonoBehaviour {

	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	/// <summary>
	/// Exposes the cached Animator, so this returns null until Start has run.
	/// </summary>
	public Animator Anim{ get {return anim; }}

	public void Give_Bribe_Pose()
	{
		anim.SetTrigger("Offer_Bribe");
	}
	public void Hacking_Pose()
	{anim.SetTrigger("Hack_Computer");
	}
	public void Plant_Bomb_Pose()
	{
		anim.SetTrigger("Plant_Bomb");
	}
	
		
	/// <summary>
	/// Zeroes both locomotion floats so the blend tree settles into idle.
	/// </summary>
	public void StopPlayer()
	{
		SetForward (0);
		SetTurn (0);
	}
	public void Toggle_PhoneCall(bool b)
	{
		anim.SetBool ("AttendPhoneCall", b);
	}
	public void SetForward(float f)
	{
		anim.SetFloat ("Forward", f);
	}
	public void SetTurn(float f)
	{
		anim.SetFloat ("Turn", f);
	}
	/// <summary>
	/// Reads the animator's own bool, written by SetGrounded, not a physics test.
	/// </summary>
	public bool IsGrounded()
	{
		return anim.GetBool ("IsGrounded");
	}
	public void SetVerticalClimbingSpeed(float v)
	{
		if (anim) {
			anim.SetFloat ("ClimbingUp", v);						
		}
	}
	public void SetHorizontalClimbingSpeed (float h)
	{
		anim.SetFloat ("ClimbingRight", h);		
	}
	public void SetWalkingSpeed(float value)
    {
		anim.SetFloat ("Speed", value);
	}
	public void SetWeaponPose(bool b)
	{
		anim.SetBool ("HasWeapon", b);
	}
	public void SetAimingPose(bool b)
	{
		anim.SetBool ("IsAiming", b);
	}
	public void SetGrapplingPose(bool b)
	{
		anim.SetBool ("ShootGrapple", b);
	}
	public void SetFlying(bool b)
	{
		anim.SetBool ("GrappleFly", b);
	}
	public void SetClimbup ()
	{
		anim.SetTrigger ("Climbup");

	}
	public void ResetClimbup ()
	{
		anim.ResetTrigger ("Climbup");
	}
	public void ClimbUpOnSurface()
	{
		anim.SetTrigger ("ClimbOnSurface");

	}
	public void ResetClimbUpOnSurface()
	{
		anim.ResetTrigger ("ClimbOnSurface");
	}
	public void SetClimbDown()
	{
		// Stays true until ResetClimbingDown clears it, which ClimbingMechanics schedules 0.7 s
		// after leaving a climb.
		anim.SetBool ("ClimbDown", true);
	}
	public void SetPullObjectPose()
	{
		anim.SetTrigger ("PullObject");
	}
	public void ResetPullObjectPose()
	{
		anim.ResetTrigger ("PullObject");
	}
	public bool IsSetClimbedDown()
	{
		return anim.GetBool ("ClimbDown");
	}
	public void SetClimbing(bool b)
	{
		anim.SetBool ("Climbing", b);

	}
	public void SetClimbingDown(bool b)
	{
		anim.SetBool ("ClimbingDown", b);
	}

	/// <summary>
	/// Clears the ClimbDown bool set by SetClimbDown; the separate ClimbingDown bool is driven only
	/// by SetClimbingDown.
	/// </summary>
	public void ResetClimbingDown()
	{
		Debug.Log ("Calling");
		anim.SetBool ("ClimbDown", false);
	}
	public bool IsClimbingUp()
	{
		// Checks the current state of base layer 0 by name, so during a transition it reports the
		// state being left.
		return (anim.GetCurrentAnimatorStateInfo(0).IsName("Climbing"));
	}
	public bool IsClimbingDown()
	{
		return (anim.GetCurrentAnimatorStateInfo(0).IsName("ClimbingDown"));
	}
	public bool IsInCilmbPose ()
	{
		return anim.GetCurrentAnimatorStateInfo(0).IsName("ClimbPose");
	}
	public void SetGrounded(bool b)
	{
		anim.SetBool ("IsGrounded", b);
	}
}
