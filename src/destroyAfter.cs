/*
 * Destroys its game object secondsToDestroy after Start; if an effect and point are both set, that
 * effect spawns one second earlier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class destroyAfter : MonoBehaviour {

	public float secondsToDestroy;
	public GameObject OnDestroyEffect;
	public Transform effectPoint;
	// Use this for initialization
	void Start () {
		if (OnDestroyEffect && effectPoint) {
			StartCoroutine (InitEffect ());
		}
		Destroy (this.gameObject, secondsToDestroy);//destroys gameobject in specified seconds
	}
	IEnumerator InitEffect(){
		// For example, 3 seconds spawns the effect at 2.
		yield return new WaitForSeconds (secondsToDestroy - 1);
		Instantiate (OnDestroyEffect, effectPoint.position, Quaternion.identity);
	}
}
