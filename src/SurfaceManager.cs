/*
 * Adds drag to a root object tagged Player2 while it stays in this trigger, one friction step at a
 * time, and sets its drag to 0.1 when it leaves.
 */
using UnityEngine;

public class SurfaceManager : MonoBehaviour {

    Rigidbody body;
    // 1 : ice, 2 : gravel
	[System.NonSerialized]
	public float friction;

    public float surfaceType;

    // Use this for initialization
    void Start () {
        // A surfaceType other than 1 or 2 leaves friction at 0, so staying adds no drag.
        if(surfaceType == 1)
        {
            friction = 0.1f;
        }
        else if(surfaceType == 2)
        {
            friction = 0.5f;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.transform.root.CompareTag("Player2"))
            body = col.transform.root.GetComponent<Rigidbody>();
    }

    void OnTriggerStay(Collider col) {
        // Drag grows each physics step while it is at most 3, so starting from 0.1 it stops near
        // 3.1 on either surface.
        if(col.transform.root.CompareTag("Player2"))
            if(body.drag <= 3)
                body.drag += friction;
    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.CompareTag("Player2"))
            body.drag = 0.1f;
    }
}
