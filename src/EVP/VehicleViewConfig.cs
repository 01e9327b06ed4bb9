/*
 * Per-vehicle view settings: reference transforms plus distance, height and damping values, read
 * by other scripts; it holds data only.
 */
using UnityEngine;

namespace EVP
{
    public class VehicleViewConfig : MonoBehaviour
    {
        public Transform lookAtPoint;
        public Transform driverView;
        public Transform arrow;
        public float viewDistance = 10.0f;
        public float viewHeight = 3.5f;
        public float viewDamping = 3.0f;
        public float viewMinDistance = 3.8f;
        public float viewMinHeight;
    }

}
