/*
 * Same timer as TimedDestroy: each enable starts a scaled-time wait of _destroyDelay seconds, then
 * destroys the game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedDestroy1 : MonoBehaviour {
	[SerializeField]
	float _destroyDelay = 5f;
	// Use this for initialization
	void OnEnable () {
		StartCoroutine (DelayDestroy ());
	}

	IEnumerator DelayDestroy(){
		yield return new WaitForSeconds (_destroyDelay);
		Destroy (gameObject);
	}
}
