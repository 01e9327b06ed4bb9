using UnityEngine;

public class lightScript : MonoBehaviour {
	bool Impact;
	public float Sqr;
	// Use this for initialization
	void Start () {
		Impact = true;
		gameObject.GetComponent<Light> ().intensity = 7; 
		// Squared intensity with its sign kept: 7 gives 49.
		Sqr = (gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity)
			* (gameObject.GetComponent<Light> ().intensity >= 0 ? 1 : -1);


	}

	// Update is called once per frame
	void Update () {
		//lignt movements
		if (Impact) {//if cannon bullet impacted value becomes true
			// 49 * 0.25 = 12.25 per second: at deltaTime 0.02 that is 0.245 per frame.
			gameObject.GetComponent<Light> ().intensity -= Time.deltaTime * Sqr * 0.25f;
			if (gameObject.GetComponent<Light> ().intensity <= 0) {
				Destroy (gameObject);
			}
		}
	}
}
