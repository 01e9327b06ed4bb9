/*
 * Starts a race by setting pause to false on every listed RigidbodyPause.
 */
using UnityEngine;

public class RacingCarsHandler : MonoBehaviour {

	public EVP.RigidbodyPause[] carsPauseScript;

	public void StartRace(){
		for (int i = 0; i < carsPauseScript.Length; i++)
		{
			carsPauseScript[i].pause = false;
		}
	}
}
