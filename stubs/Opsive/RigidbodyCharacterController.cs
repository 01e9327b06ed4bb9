// Stand-in for Opsive's RigidbodyCharacterController: the player's movement component, switched on or off.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class RigidbodyCharacterController : MonoBehaviour
    {
    }
}
