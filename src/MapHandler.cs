using UnityEngine;

/// <summary>
/// Keeps the object the map marks as the enemy vehicle or goal, until it is cleared.
/// </summary>
public class MapHandler : MonoBehaviour
{
    public GameObject enemyVehicle { get; private set; }

    public void SetEnemyVehicle(GameObject vehicle)
    {
        enemyVehicle = vehicle;
    }

    public void DisableEnemyVehicle()
    {
        enemyVehicle = null;
    }
}
