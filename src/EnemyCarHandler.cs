/*
 * Spawns noOfCarsToSpawn police vehicles at Start, one per spawn point, and keeps them in
 * carsSpawned. The spawned cars are destroyed when this component is disabled, and their vehicle
 * audio can be switched on or off as a group.
 */
using UnityEngine;

public class EnemyCarHandler : MonoBehaviour
{
    public int noOfCarsToSpawn;
    public GameObject[] carsSpawned;
    public Transform[] carSpawnPoint;
    // Use this for initialization
    void Start()
    {
        InstantiateMultipleEnemyCars();
    }

    private void OnDisable()
    {
        for (int i = 0; i < noOfCarsToSpawn; i++)
        {
            // Unity's object check skips cars that were already destroyed elsewhere.
            if (carsSpawned[i])
            {
                Destroy(carsSpawned[i]);
            }
        }
    }

    public void InstantiateMultipleEnemyCars()
    {
        // Car i uses spawn point i, so carSpawnPoint needs at least noOfCarsToSpawn entries.
        carsSpawned = new GameObject[noOfCarsToSpawn];
        for (int i = 0; i < noOfCarsToSpawn; i++)
        {
            carsSpawned[i] = Instantiate_rEnemy(i);

        }
    }

    public GameObject Instantiate_rEnemy(int i)
    {
        return Instantiate(SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.policeVehicle, carSpawnPoint[i].position, carSpawnPoint[i].rotation);
    }

    public void SetEnemyCarsSounds(bool val)
    {
        if (carsSpawned.Length > 0)
        {
            for (int i = 0; i < carsSpawned.Length; i++)
            {
                carsSpawned[i].GetComponent<EVP.VehicleAudio>().enabled = val;
            }
        }
    }
}
