/*
 * Sets isInOutPositionTrigger on the parent EnterCar when a collider enters this trigger and
 * clears it on exit. This happens only for the car the player is currently in, and only while
 * isEnterDelay is false. Objects named "AutoAim" are ignored.
 */
using UnityEngine;

public class InOutPositionTriggerHandler : MonoBehaviour {


	EVP.EnterCar parentScript;
	// Use this for initialization
	void Start () {
		parentScript = GetComponentInParent<EVP.EnterCar>();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "AutoAim") {
			return;
		}

		if (parentScript != null)
		{
			// Zones on cars the player is not driving leave their flags alone.
			if ((SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript) == parentScript)
			{
				if (parentScript.isEnterDelay == false)
				{
					parentScript.isInOutPositionTrigger = true;
				}
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name == "AutoAim") {
			return;
		}

		if (parentScript == null) {
			// Exit looks the script up again in case Start has not found it yet.
			parentScript = GetComponentInParent<EVP.EnterCar>();
		}

		if ((SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript) == parentScript)
		{
				if (parentScript.isEnterDelay == false)
				{
					parentScript.isInOutPositionTrigger = false;
				}
		}
	}
}
