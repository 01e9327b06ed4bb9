using UnityEngine;

/// <summary>
/// The camera used inside buildings; PlayerHandler switches it with PlayerCamera.
/// </summary>
public class ThirdPersonOrbitCam : MonoBehaviour
{
}
