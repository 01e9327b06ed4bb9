// Stand-in for EVP's VehicleTireEffects: the tire marks and smoke of a vehicle, switched on or off.
using UnityEngine;

namespace EVP
{
    public class VehicleTireEffects : MonoBehaviour
    {
    }
}
