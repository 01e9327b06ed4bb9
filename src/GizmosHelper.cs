/*
 * Five small MonoBehaviours draw editor gizmos at their object's position, each tinted by a color
 * built from its r, g, b and alpha fields. BoxGizmo and RayGizmo draw through OnDrawGizmos, so
 * they show whenever gizmos are on. CameraFrustrum, LineGizmo and SphereGizmo draw through
 * OnDrawGizmosSelected, so they show only while their object is selected. Every draw reads the
 * current fields and transform, and nothing is kept between calls.
 */
using UnityEngine;

public class BoxGizmo : MonoBehaviour
{

    #region Private Variable
    /// <summary>
    /// The color channels allow values up to 2, above the usual 1, while alpha stays within 0 to 1;
    /// the same ranges repeat in every component here.
    /// </summary>
    [Header("Color")]
    [Range(0, 2)]
    public float r = 1f;
    [Range(0, 2)]
    public float g = 1f;
    [Range(0, 2)]
    public float b = 1f;
    [Range(0, 1)]
    public float alpha = 1f;
    [Header("Gizmo Property")]
    public float x_Size = 1f;
    public float y_Size = 1f;
    public float z_Size = 1f;
    #endregion
    #region Default Function
    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(r, g, b, alpha);
        // Gizmos.matrix is left at its default, so the cube is axis-aligned in world space at the
        // given size and ignores the object's rotation and scale.
        Gizmos.DrawCube(transform.position, new Vector3(x_Size, y_Size, z_Size));
    }
    #endregion
}
#region Camera Frustrum
public class CameraFrustrum : MonoBehaviour
{

    #region Private Variable
    [Header("Color")]
    [Range(0, 2)]
    public float r = 1f;
    [Range(0, 2)]
    public float g = 1f;
    [Range(0, 2)]
    public float b = 1f;
    [Range(0, 1)]
    public float alpha = 1f;
    [Header("Gizmo Property")]
    public float fov = 1f;
    public float maxRange = 2f;
    public float minRange;
    public float ratio = 1f;
    #endregion
    #region Default Function
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(r, g, b, alpha);
        // With the default matrix the frustum apex sits at the object's position and opens along
        // world +Z; fov is in degrees, minRange and maxRange are the near and far distances, and
        // ratio is width over height.
        Gizmos.DrawFrustum(transform.position, fov, maxRange, minRange, ratio);
    }
    #endregion
}
#endregion
#region Line Gizmo
public class LineGizmo : MonoBehaviour
{

    #region Private Variable
    [Header("Gizmo Property")]
    public Transform target;

    [Range(0, 2)]
    [Header("Color")]
    public float r = 1f;
    [Range(0, 2)]
    public float g = 1f;
    [Range(0, 2)]
    public float b = 1f;
    [Range(0, 1)]
    public float alpha = 1f;
    #endregion
    #region Default Function
    private void OnDrawGizmosSelected()
    {
        // An unassigned or destroyed target tests false, so nothing is drawn until one is set.
        if (target)
        {
            Gizmos.color = new Color(r, g, b, alpha);
            Gizmos.DrawLine(transform.position, target.position);
        }
    }
    #endregion
}
#endregion
#region Ray Gizmo
public class RayGizmo : MonoBehaviour
{

    #region Private Variable
    [Header("Color")]
    [Range(0, 2)]
    public float r = 1f;
    [Range(0, 2)]
    public float g = 1f;
    [Range(0, 2)]
    public float b = 1f;
    [Range(0, 1)]
    public float alpha = 1f;
    [Header("Gizmo Property")]
    public float length = 2f;
    #endregion
    #region Default Function
    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(r, g, b, alpha);
        // TransformDirection rotates forward into world space without applying scale, so length
        // alone sets the ray's size: with length 2 the ray runs 2 units the way the object faces.
        Vector3 newRay = transform.TransformDirection(Vector3.forward) * length;//ray direction fixed doing this
        Gizmos.DrawRay(transform.position, newRay);
    }
    #endregion
}
#endregion
#region Sphere Gizmo
public class SphereGizmo : MonoBehaviour
{

    #region Private Variable
    [Range(0, 2)]
    [Header("Color")]
    public float r = 1f;
    [Range(0, 2)]
    public float g = 1f;
    [Range(0, 2)]
    public float b = 1f;
    [Range(0, 1)]
    public float alpha = 1f;
    [Header("Gizmo Property")]
    public float radius = 1f;
    #endregion
    #region Default Function
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(r, g, b, alpha);
        // The radius is in world units and is not scaled by the transform.
        Gizmos.DrawSphere(transform.position, radius);
    }
    #endregion
}
#endregion
