/*
 * Spins its object around the Y axis, ten degrees each second.
 */
using UnityEngine;

public class RotateCarStand : MonoBehaviour {


	private float speed=10;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

		this.transform.Rotate (0f, Time.deltaTime*speed, 0f);

	}
}
