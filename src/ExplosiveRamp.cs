/*
 * Clones each listed object at its own position and rotation, and detonates the TNT's Explosion on
 * request.
 */
using UnityEngine;

public class ExplosiveRamp : MonoBehaviour {

	public GameObject[] objects;
	public GameObject tnt;

	public void InitializeObjects(){
		foreach (GameObject go in objects) {
			Instantiate (go, go.transform.position, go.transform.rotation);
		}
	}

	public void TNT_Explosion(){
		tnt.GetComponent<Explosion> ().Explode ();
	}
}
