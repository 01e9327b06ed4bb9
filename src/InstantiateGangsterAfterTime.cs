/*
 * Spawns a gangster one second after activation and points it at the target. Activation happens in
 * Start if autoStart is set, or when a PlayerSensor enters the trigger, and each activation uses
 * up one of gangstersAmount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstantiateGangsterAfterTime : MonoBehaviour
{
	public GameObject target;
	public GameObject gangster;
	public RoberyHandling mRoberyHandler;
	public bool autoStart;
	/// <summary>
	/// Remaining activations: with the default of 1, the first activation spawns a gangster and
	/// later ones do nothing.
	/// </summary>
	public int gangstersAmount = 1;
	public bool isRoberyGangster = true;

	void Start ()
	{
		if (isRoberyGangster) {
			mRoberyHandler = GetComponentInChildren<RoberyHandling> ();
		}
		if (autoStart && gangstersAmount > 0) {
			mRoberyHandler.EnableImidiateObjects ();
			StartCoroutine (InstatiateGangster ());
			gangstersAmount--;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("PlayerSensor") && gangstersAmount > 0) {
			mRoberyHandler.EnableImidiateObjects ();
			StartCoroutine (InstatiateGangster ());
			gangstersAmount--;
		}
	}

	private IEnumerator InstatiateGangster ()
	{
		yield return new WaitForSeconds (1.0f);
		GameObject gang = Instantiate (gangster, transform.position, Quaternion.identity) as GameObject;
		gang.GetComponent<GangsterScript> ().SetNewtarget (target);
	}
}
