// Stand-in for EVP's VehicleCameraController: follows its target from behind and above, looking at it.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public float distance = 10f;
        public float height = 3.5f;

        void LateUpdate()
        {
            if (target == null)
                return;
            transform.position = target.position - target.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }
    }
}
