/*
 * When a collider tagged "lombardi" enters, it disables one object set and enables another, then
 * deactivates its own GameObject so it stops reacting.
 */
using UnityEngine;

public class BombLevelTriggerScript : MonoBehaviour {
	public GameObject[] enable, disable;
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "lombardi") {
			// Disabling runs before enabling, so an object listed in both arrays ends up active.
			foreach(GameObject obj in disable){
				obj.SetActive(false);
			}
			foreach(GameObject obj in enable){
				obj.SetActive(true);
			}
			this.gameObject.SetActive(false);
		}
	}

}
