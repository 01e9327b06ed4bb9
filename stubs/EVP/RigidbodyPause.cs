// Stand-in for EVP's RigidbodyPause: keeps whether the vehicle's body is paused.
using UnityEngine;

namespace EVP
{
    public class RigidbodyPause : MonoBehaviour
    {
        public bool pause;
    }
}
