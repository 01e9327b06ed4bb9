using UnityEngine;

/// <summary>
/// The player's direction arrows; only its object is shown or hidden.
/// </summary>
public class ArrowsHandler : MonoBehaviour
{
}
