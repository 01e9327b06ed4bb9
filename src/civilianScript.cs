/*
 * Sends the agent toward a runaway point at start and deactivates the object when it enters a
 * Vanish-tagged trigger.
 */
using UnityEngine;

public class civilianScript : MonoBehaviour
{
    private NavMeshAgent agent;

    public Transform target;

    void Start()
    {
        if (!target)
        {
            target = GameObject.Find ("RunawayPos").transform;
        }
        agent = GetComponent<NavMeshAgent> ();
        // The destination is set only once, so later moves of the target are not followed.
        agent.SetDestination (target.position);
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Vanish")
        {
            base.gameObject.SetActive (false);
        }
    }
}
