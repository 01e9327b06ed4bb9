using UnityEngine;

public class lightScriptLong : MonoBehaviour {
	bool Impact;
	public float Sqr;
	// Use this for initialization
	void Start () {
		Impact = true;
		gameObject.GetComponent<Light> ().intensity = 5; 
		// Squared intensity with its sign kept: 5 gives 25.
		Sqr = (gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity)
			* (gameObject.GetComponent<Light> ().intensity >= 0 ? 1 : -1);


	}

	// Update is called once per frame
	void Update () {
		//lignt movements
		if (Impact) {//if cannon bullet impacted value becomes true
			// 25 * 0.125 = 3.125 per second: at deltaTime 0.02 that is 0.0625 per frame.
			gameObject.GetComponent<Light> ().intensity -= Time.deltaTime * Sqr * 0.125f;
			if (gameObject.GetComponent<Light> ().intensity <= 0) {
				Destroy (gameObject);
			}
		}
	}
}
