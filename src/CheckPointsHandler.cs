/*
 * Holds the ordered checkpoints under this object and moves the active one forward. Each
 * CheckPointObject child calls EnableNext with its own index when it is passed. The handler then
 * disarms that checkpoint and arms the next. After the last checkpoint it takes the player out of
 * the car, completes the level if levelCompleteOnEnd is set, and stops the countdown if isInTime
 * is set. The settings the checkpoints read (detectHumanPlayerStatus, isCarRoberCheckpoint,
 * vehicleNames) are set here and shared by all of them.
 */
using UnityEngine;

public class CheckPointsHandler : MonoBehaviour
{
    public CheckPointObject[] waypointsScript;
    public bool arrowStatus;
    public bool detectHumanPlayerStatus;
    public bool levelCompleteOnEnd = true;
    public bool isInTime;
    
    [Header("Car Robery Attributes")]
    public bool isCarRoberCheckpoint;
    /// <summary>
    /// In car-robbery mode, checkpoints overwrite each matched entry with "Done", so this array
    /// changes during play.
    /// </summary>
    public string[] vehicleNames;
    [Header("JUST TO COPY CAR NAMES")]
    public string car_MiniRed = "MiniCar Red";
    public string car_MiniBlue = "MiniCar Blue";
    public string car_ShiningRed = "Shinning Khatara Red";
    public string car_ShiningYellow = "Shinning Khatara Yellow";
    public string car_SpecterGreen = "Specter Green";
    public string car_SpecterBlue = "Specter Blue";
    void Start()
    {
        // Components come back in hierarchy order. Array positions match each checkpoint's sibling
        // index only if every direct child, in order, has a CheckPointObject and none is nested
        // deeper.
        waypointsScript = gameObject.GetComponentsInChildren<CheckPointObject>();
    }
    public void EnableNext(int ind)
    {
        // With three checkpoints, index 1 disarms 1 and arms 2, while index 2 fails this test and
        // ends the sequence.
        if (ind + 1 < waypointsScript.Length)
        {
            waypointsScript[ind].Disable_Waypoint();
            waypointsScript[ind + 1].EnableWaypoint();
        }
        else
        {
            waypointsScript[ind].Disable_Waypoint();
            if(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar){
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript.StopnOut(true,true);
            }
            if(levelCompleteOnEnd){
                SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
            }
            if(isInTime){
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.StopCountdownTimer();
            }
            EnableArrow(false);
        }
    }

    public void EnableArrow(bool val)
    {
        try
            {
            }  
            catch (System.Exception)  
            {
                DebugNew.LogError("Exception");
                //For Player
                try  
                {  
                    SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<TargetMapper>().arrow.gameObject.SetActive(val); 
                }  
                catch (System.Exception)
                {  
                    DebugNew.LogError("Exception2");
                }  
            } 
    }

    void OnEnable(){
        if (arrowStatus)
        {
            EnableArrow(true);
        }
    }
    void OnDisable(){
        EnableArrow(false);
    }
}
