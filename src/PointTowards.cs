using UnityEngine;

/// <summary>
/// Rotates this object so it faces the shared static target every frame. It does nothing while the
/// target is unset.
/// </summary>
public class PointTowards : MonoBehaviour
{
    public static Transform target;
    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            transform.LookAt(target);
        }
    }
}
