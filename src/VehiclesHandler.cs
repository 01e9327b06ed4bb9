/*
 * Registers itself with the game manager and handles scene vehicle tasks: spawning police cars at
 * respawn points chosen by distance from the player, lifting the player's car upright, picking
 * random traffic drivers and toggling vehicle audio. Each spawn first calls
 * FinalizePoliceRespawnPoint, which stores its choice in final_PoliceRespawnPoint, and then
 * instantiates the police prefab there, so the two steps must run in that order. Other scripts
 * reach this through the gameplay script's vehiclesHandler field, as VehicleHealth does for the
 * camera controller.
 */
using UnityEngine;
using Commons;
using EVP;

public class VehiclesHandler : MonoBehaviour 
{
     /*
	========================================================================================================
				VARIABLES
	========================================================================================================				
    */

	#region Variables.

	//The initializable variables
    [Header("GameObjects")]
    public GameObject playerVehicle;

    public GameObject[] nonTraffic_Vehicles;
    public GameObject policeVehicle;
    public GameObject[] racerVehicles;

    public GameObject trafficSpawner;
    public GameObject[] trafficDrivers;
    public EnemyCarHandler[] enemyCarHandlers;

    [Header("Scripts")]
    public VehicleCameraController m_VehicleCameraController;
    /// <summary>
    /// Being static, it is shared by every instance and read without a reference.
    /// </summary>
    public static EnterCar inTriggerPlayer_VehicleScript;
    public EnterCar inCar_VehicleScript;

    [Header("Waypoints")]
    public Transform[] policeRespawnPoints;
    /// <summary>
    /// FinalizePoliceRespawnPoint writes this and the spawn methods read it straight after. It is
    /// null when no point lies farther than distancePoliceRespawn.
    /// </summary>
    private Transform final_PoliceRespawnPoint;

    [Header("Integers")]
    public int distancePoliceRespawn;

    [Header("Strings")]
	public static string car_MiniRed = "MiniCar Red";
	public static string car_MiniBlue = "MiniCar Blue";
	public static string car_ShiningRed = "Shinning Khatara Red";
	public static string car_ShiningYellow = "Shinning Khatara Yellow";
	public static string car_SpecterGreen = "Specter Green";
	public static string car_SpecterBlue = "Specter Blue";
	
	#endregion
	
	
	
	#region Initialization.

	void Start ()
    {
        // Publishes this instance so VehicleHealth and others can reach m_VehicleCameraController
        // through the gameplay script.
        SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler = this;
    }
	
	#endregion
	
	
	
	#region Local calls
    /// <summary>
    /// The point choice depends only on player position and array order, so all count cars spawn at
    /// the same point. A count of 0 returns an empty array.
    /// </summary>
    public GameObject[] InstantiateMultipleEnemyCars(int count)
    {
        GameObject[] cars = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            cars[i] = Instantiate_rPoliceCar(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform);
        }
        return cars;
    }


    /// <summary>
    /// Measures from the game manager's player handler.
    /// </summary>
    public void Instantiate_PoliceCar()
    {
        FinalizePoliceRespawnPoint();

        Instantiate(policeVehicle, final_PoliceRespawnPoint.position,
                                   final_PoliceRespawnPoint.rotation);
    }

    /// <summary>
    /// Measures from the given transform instead.
    /// </summary>
    public void Instantiate_PoliceCar(Transform player)
    {
        FinalizePoliceRespawnPoint(player);

        Instantiate(policeVehicle, final_PoliceRespawnPoint.position,
                                   final_PoliceRespawnPoint.rotation);
    }

    /// <summary>
    /// Returns the spawned car so callers such as InstantiateMultipleEnemyCars can keep it.
    /// </summary>
    public GameObject Instantiate_rPoliceCar(Transform player)
    {
        FinalizePoliceRespawnPoint(player);
        return Instantiate(policeVehicle, final_PoliceRespawnPoint.position,final_PoliceRespawnPoint.rotation);
    }

    /// <summary>
    /// The first pass takes the first point, in array order, that lies between
    /// distancePoliceRespawn and 200 units beyond it. With distancePoliceRespawn at 100, a point at
    /// 150 qualifies and one at 320 does not. If no point is in that band, the second pass takes
    /// the first point beyond the minimum, with no upper limit.
    /// </summary>
    void FinalizePoliceRespawnPoint()
    {
        Transform player = SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform;
        // This is cleared first, so a point from an earlier call is never reused when none
        // qualifies.
        final_PoliceRespawnPoint = null;
        float distance;

        for (int i = 0; i < policeRespawnPoints.Length; i++)
        {
            distance = Vector3.Distance(player.position, policeRespawnPoints[i].position);

            if (distance > distancePoliceRespawn && distance < distancePoliceRespawn +200)
            {
                final_PoliceRespawnPoint = policeRespawnPoints[i];
                break;
            }
        }

        if (final_PoliceRespawnPoint == null)
        {
            for (int i = 0; i < policeRespawnPoints.Length; i++)
            {
                distance = Vector3.Distance(player.position, policeRespawnPoints[i].position);

                if (distance > distancePoliceRespawn)
                {
                    final_PoliceRespawnPoint = policeRespawnPoints[i];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Uses the same two-pass selection as the overload above, but measures from the passed
    /// transform.
    /// </summary>
    void FinalizePoliceRespawnPoint(Transform player)
    {
        final_PoliceRespawnPoint = null;
        float distance;

        for (int i = 0; i < policeRespawnPoints.Length; i++)
        {
            distance = Vector3.Distance(player.position, policeRespawnPoints[i].position);

            if (distance > distancePoliceRespawn  && distance < distancePoliceRespawn + 200)
            {
                final_PoliceRespawnPoint = policeRespawnPoints[i];
                break;
            }
        }

        if (final_PoliceRespawnPoint == null)
        {
            for (int i = 0; i < policeRespawnPoints.Length; i++)
            {
                distance = Vector3.Distance(player.position, policeRespawnPoints[i].position);

                if (distance > distancePoliceRespawn)
                {
                    final_PoliceRespawnPoint = policeRespawnPoints[i];
                    break;
                }
            }
        }
    }

    public void RespawnPlayerVehicle()
    {
        // Acts only while the player is in a car. It lifts the vehicle 5 units and zeroes all
        // rotation, which also resets its heading.
        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
        {
            playerVehicle.transform.position = playerVehicle.transform.position + new Vector3(0, 5, 0);
            playerVehicle.transform.eulerAngles = new Vector3(0, 0, 0);            
        }
    }

    public GameObject GetRandomDriver()
    {
        // With int arguments, Random.Range excludes the upper bound, so any index from 0 to
        // Length-1 can be picked.
        return trafficDrivers[Random.Range(0, trafficDrivers.Length)];
    }

    /// <summary>
    /// Turns VehicleAudio on or off for the player vehicle, if one is set, and for every
    /// non-traffic vehicle.
    /// </summary>
    public void SetVehicleSounds(bool val)
    {
        if (playerVehicle)
        {
            playerVehicle.GetComponent<VehicleAudio>().enabled = val;
        }

        if(nonTraffic_Vehicles.Length > 0)
        {
            for(int i = 0; i < nonTraffic_Vehicles.Length; i++)
            {
                nonTraffic_Vehicles[i].GetComponent<VehicleAudio>().enabled = val;
            }
        }
    }

    #endregion
}
