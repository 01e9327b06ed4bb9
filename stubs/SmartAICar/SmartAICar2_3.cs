// Stand-in for the SmartAICar2_3 AI driver: each fixed step it turns toward its current target and drives on, taking the targets in order.
using System.Collections;
using UnityEngine;

public class SmartAICar2_3 : MonoBehaviour
{
    public float maxSpeed = 20f;
    public float reverseSpeed = 8f;
    public float acceleration = 6f;  // m/s²
    public float turnSpeed = 60f;    // degrees a second
    public float reachDistance = 5f;

    private Transform[] targets = new Transform[0];
    private int current;
    private float speed;
    private bool reversing;
    private bool stopped;

    public void AssignTarget(Transform[] newTargets)
    {
        targets = newTargets;
        current = 0;
        stopped = false;
    }

    // After `delay` seconds the car drives forward (driveForward) or backs away.
    public IEnumerator Reverse(bool driveForward, float delay)
    {
        yield return new WaitForSeconds(delay);
        reversing = !driveForward;
    }

    public void StopVehicle()
    {
        stopped = true;
        speed = 0f;
    }

    void FixedUpdate()
    {
        if (stopped || targets.Length == 0)
            return;
        float dt = Time.fixedDeltaTime;

        Vector3 toTarget = targets[current].position - transform.position;
        toTarget.y = 0f;
        bool reached = toTarget.magnitude < reachDistance;
        if (reached && current < targets.Length - 1)
        {
            current++;
            reached = false;
        }

        float wanted = reversing ? -reverseSpeed : reached ? 0f : maxSpeed;
        speed = Mathf.MoveTowards(speed, wanted, acceleration * dt);
        if (!reversing && toTarget.sqrMagnitude > 0f)
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(toTarget), turnSpeed * dt);
        transform.position += transform.forward * speed * dt;
    }
}
