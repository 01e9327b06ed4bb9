using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loopScript : MonoBehaviour {

	public GameObject chosenEffect;
	public float loopTimeLimit = 2f;

	// Use this for initialization
	void Start () {
		PlayEffect ();//effect loop start
	}

	//effect loop calling function
	public void PlayEffect(){
		//function is a coroutine that plays the effect and destroys it after the loop time
		StartCoroutine ("EffectLoop");
	}
		
	/// <summary>
	/// Each cycle spawns one effect, removes it after loopTimeLimit seconds, then restarts itself,
	/// so it repeats until stopped.
	/// </summary>
	IEnumerator EffectLoop(){
		GameObject effectPlayer = Instantiate(chosenEffect, transform.position, transform.rotation);//instantiates effect on ground or wall
		yield return new WaitForSeconds (loopTimeLimit);
		Destroy (effectPlayer);
		PlayEffect ();
	}
}
