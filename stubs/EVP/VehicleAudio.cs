// Stand-in for EVP's VehicleAudio: the engine and tire sounds of a vehicle, switched on or off.
using UnityEngine;

namespace EVP
{
    public class VehicleAudio : MonoBehaviour
    {
    }
}
