using UnityEngine;

/// <summary>
/// Pushes a spawned ragdoll: Initialize gives the Rigidbody on this object an impulse of force
/// along dir.
/// </summary>
public class AddForce : MonoBehaviour
{
    public void Initialize(Vector3 dir, int force)
    {
        GetComponent<Rigidbody>().AddForce(dir * force, ForceMode.Impulse);
    }
}
