/*
 * Keeps the object one unit above the fight handler's current target, and when there is no target
 * snaps it back to its parent's origin.
 */
using UnityEngine;

public class FollowAuto : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (PlayerFightHandler.targetedObject)
        {
            transform.position = PlayerFightHandler.targetedObject.transform.position + Vector3.up;
        }
        else {
            if(transform.localPosition!=Vector3.zero )
                transform.localPosition = Vector3.zero;
        }
    }
}
