using UnityEngine;

/// <summary>
/// An ammo box: which gun it refills and by how many bullets (read by PickupHandler).
/// </summary>
public class AmmoPickup : MonoBehaviour
{
    public enum Gun
    {
        Shotgun,
        AssultRifle,
        Gatling,
        RocketLauncher
    }

    public Gun gun;
    public int ammoAmount;
}
