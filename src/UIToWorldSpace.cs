using UnityEngine;

public class UIToWorldSpace : MonoBehaviour {

    public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The target's viewport point (0–1 across the screen) is written as this object's world
        // position every frame.
        var viewportPoint = Camera.main.WorldToViewportPoint(target.position);
        transform.position = viewportPoint;
    }
}
