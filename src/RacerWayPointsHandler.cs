/*
 * Orders the race waypoints and decides the race. EnableNext advances the player: it disarms the
 * passed waypoint, arms the next and previews the one after. When isRace is set, passing index 0
 * starts the race. RacerNext advances an AI racer by retargeting its follow input. In a race, the
 * first side to reach the last waypoint wins: the player completes the level unless isEnemyWon is
 * already set, and an AI racer fails it unless isPlayerWon is set. Outside races, finishing simply
 * completes the level.
 */
using UnityEngine;

public class RacerWayPointsHandler : MonoBehaviour
{
    [HideInInspector]
    public RacerWayPointObject[] waypointsScript;
    public int currentInd;
    public bool levelCompleteOnEnd = true;
    public bool arrowStatus;
    public bool detectHumanPlayerStatus;
    public bool isRace;
    public bool isPlayerWon;
    public bool isEnemyWon;
    public RacingCarsHandler raceHandler;
    public bool raceStarted;
    public bool isInTime = true;

    void Start()
    {
        // Positions match each waypoint's sibling index only when every direct child, in order,
        // has a RacerWayPointObject.
        waypointsScript = gameObject.GetComponentsInChildren<RacerWayPointObject>();
    }
    public void EnableNext(int ind)
    {
        if (ind + 1 < waypointsScript.Length)
        {
            waypointsScript[ind].Disable_Waypoint();
            waypointsScript[ind + 1].Enable_Waypoint();
            // With five waypoints, passing 1 arms 2 and previews 3; passing 3 arms 4 and leaves
            // nothing to preview.
            if (ind + 2 < waypointsScript.Length)
            {
                waypointsScript[ind + 2].Enable_WaypointIndicator();
            }

            // The race begins when the player passes the first waypoint, releasing the cars held
            // by RacingCarsHandler.
            if (ind == 0)
            {
                if (isRace)
                {
                    raceHandler.StartRace();
                    raceStarted = true;
                }
            }
        }
        else
        {
            waypointsScript[ind].Disable_Waypoint();
            if(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar){
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript.StopnOut(true,true);
            }
            if (isInTime)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.StopCountdownTimer();
            }

            if (isRace)
            {
                if (isEnemyWon == false)
                {
                    isPlayerWon = true;
                    if (levelCompleteOnEnd)
                    {
                        SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
                        // Cleared after use so that a repeated finish cannot complete the level
                        // twice.
                        levelCompleteOnEnd = false;
                    }
                }
            }
            else
            {
                if (levelCompleteOnEnd)
                {
                    SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
                    levelCompleteOnEnd = false;
                }
            }
            EnableArrow(false);
        }
    }

    public void RacerNext(EVP.VehicleFollowInput vehicleScript, int ind){
        if (ind + 1 < waypointsScript.Length)
        {
            // A racer that reaches waypoint 2 of 5 is sent toward waypoint 3.
            vehicleScript.targetTransform = waypointsScript[ind + 1].transform;
        }else{
            vehicleScript.isStop = true;
            if (isRace)
            {
                // The level fails only if the player had not already finished; setting isEnemyWon
                // then blocks a later player win.
                if (isPlayerWon == false)
                {
                    isEnemyWon = true;
                    SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
                }
            }
        }
    }

    public void EnableArrow(bool val)
    {

    }

    void OnDisable()
    {
        EnableArrow(false);
    }

}
