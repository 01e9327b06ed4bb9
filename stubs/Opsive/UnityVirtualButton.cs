// Stand-in for Opsive's UnityVirtualButton: an on-screen button.
using UnityEngine;

namespace Opsive.ThirdPersonController.Input
{
    public class UnityVirtualButton : MonoBehaviour
    {
    }
}
