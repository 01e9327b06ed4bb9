/*
 * Lets a pole be knocked over and then put back. Start records its pose, and a hit from a Vehicle-
 * or Pedistrian-tagged collider while the body is non-kinematic sets gotHit and schedules
 * RespawnObject five seconds later.
 */
using UnityEngine;

public class LightPolesCollisionHandler : MonoBehaviour {

    public Vector3 startPos;
    public Quaternion startRot;

    Rigidbody rig;

    public bool gotHit;

	// Use this for initialization
	void Start () {
        startPos = transform.position;
        startRot = transform.rotation;
        rig = GetComponent<Rigidbody>();
	}

    void OnCollisionEnter(Collision col)
    {
        if (!rig.isKinematic)
        {
            if (col.collider.CompareTag("Vehicle") || col.collider.CompareTag("Pedistrian"))
            {
                gotHit = true;
                // Each qualifying hit within those five seconds queues its own call.
                Invoke("RespawnObject", 5);

            }
        }


    }

    void RespawnObject()
    {
        gameObject.transform.position = startPos;
        gameObject.transform.rotation = startRot;
        // With the body kinematic again, later collisions fail the check above and schedule
        // nothing; gotHit is not cleared here.
        rig.isKinematic = true;
    }
}
