/*
 * Serves as a level goal trigger and a map marker. It registers its object with the level map on
 * enable and again two seconds after Start, and it clears the marker on disable. Errors raised in
 * OnEnable and OnDisable while the game is not yet set up are swallowed. When a vehicle or the
 * player enters the trigger, the current level number decides whether the level completes.
 * Completion hides the Destination object, freezes the player and hands off to the gameplay script
 * through two deferred calls.
 */
using UnityEngine;
using DG.Tweening;

public class StartPointController : MonoBehaviour
{
    public bool isForSpecificVehicle;
    public GameObject targetVehicle;

    void Start()
    {
        // Unlike OnEnable, this delayed registration has no try/catch, so an error here is not
        // swallowed.
        Invoke("SetTargetOnMap",2);
    }

    void SetTargetOnMap()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.map.SetEnemyVehicle(this.gameObject);
    }

    void OnEnable()
    {
        try
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.map.SetEnemyVehicle(this.gameObject);
        }
        catch
        {
            // Sometime it calls when Game is not initialize yet.
        }
    }

    void OnDisable()
    {
        try
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.map.DisableEnemyVehicle();
        }
        catch
        {

        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Vehicle"))
        {
            // Levels 1, 3 and 4 ignore vehicles entirely.
            if(UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 3 || UserPrefs.currentLevel == 4) // Tutorial Level
            {

            }
            else if(UserPrefs.currentLevel == 14 && isForSpecificVehicle) // Specific Car
            {
                // The entering collider is expected two levels below the vehicle root, so its
                // grandparent is compared with targetVehicle by instance ID.
                if (other.transform.parent.parent.gameObject.GetInstanceID() == targetVehicle.GetInstanceID())
                {
                    GameObject.Find("Destination").SetActive(false);
                    this.Invoke("LevelCompleteDelay", 0);
                    if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
                    {
                        SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript.StopnOut(true, true);
                    }
                }
                else
                {
                    Debug.LogError("Bring specific car");
                }
            }

            else
            {
                // Level 3 is already caught above, so in practice only level 7 is excluded here;
                // the goal object must also be named Destination.
                if (this.gameObject.name.Equals("Destination") && UserPrefs.currentLevel != 3 && UserPrefs.currentLevel != 7)
                {
                    // GameObject.Find returns only active objects, so this check covers a
                    // Destination that is already hidden.
                    if (GameObject.Find("Destination") != null)
                    {
                        GameObject.Find("Destination").SetActive(false);
                    }
                    this.Invoke("LevelCompleteDelay", 0);
                    if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform.parent != null)
                    {
                        // The player is unparented before the completion sequence freezes it.
                        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform.parent = null;
                    }
                }
            }
           
        }
        else if (other.transform.CompareTag("Player"))
        {
            if (UserPrefs.currentLevel == 1) // Tutorial Level
            {

            }
            else if (UserPrefs.currentLevel == 14) // Specific Character
            {
                GameObject.Find("Destination").SetActive(false);
                this.Invoke("LevelCompleteDelay", 0);
            }
        }
        else if (other.transform.CompareTag("PlayerCollider"))
        {
            // PlayerCollider hits end here; any other tag also falls through without effect.
            return;
        }
    }

    void LevelCompleteDelay()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().enabled = false;
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Collider>().enabled = false;
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Rigidbody>().isKinematic = true;
        // levels is indexed from zero while level numbers start at 1, so level 14 hides
        // levels[13].
        FindObjectOfType<LevelsManager>().levels[UserPrefs.currentLevel - 1].levelObject.SetActive(false);
        Invoke("LevelEnd", 0);
    }

    void LevelEnd()
    {
        LevelsManager.isLevelStarted = false;
        SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
    }

}
