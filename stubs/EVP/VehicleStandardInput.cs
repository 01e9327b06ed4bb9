// Stand-in for EVP's VehicleStandardInput: the keyboard input of a vehicle, switched on or off.
using UnityEngine;

namespace EVP
{
    public class VehicleStandardInput : MonoBehaviour
    {
    }
}
