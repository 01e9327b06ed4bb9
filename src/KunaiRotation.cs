using UnityEngine;

public class KunaiRotation : MonoBehaviour {

	public float xSpeed = 0f;
	public float ySpeed = 0f;
	public float zSpeed = 0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Speeds are degrees per second; deltaTime keeps the spin independent of frame rate.
		transform.Rotate (xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
	}
}
