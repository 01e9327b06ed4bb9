/*
 * One race waypoint under a RacerWayPointsHandler. Its sibling index sets its start state: index 0
 * is armed at once, index 1 shows its first child as a preview, and the rest stay hidden. The
 * player's vehicle entering an armed waypoint asks the handler to advance. A collider tagged
 * RacerVehicle entering sends that racer's follow input on to the next waypoint, whether or not
 * this waypoint is armed. AI racers and the player therefore progress independently.
 */
using UnityEngine;

public class RacerWayPointObject : MonoBehaviour
{
    RacerWayPointsHandler handler;
    public int indexthisObject;
    public GameObject firstChild;
    public OffscreenLocator arrowLocator;
    public bool detectPlayer;

    void Start()
    {

        handler = transform.parent.GetComponent<RacerWayPointsHandler>();
        arrowLocator = GetComponent<OffscreenLocator>();
        firstChild = transform.GetChild(0).gameObject;

        // This index must agree with the order of the handler's array.
        for (int i = 0; i < handler.gameObject.transform.childCount; i++)
        {
            if (gameObject == handler.gameObject.transform.GetChild(i).gameObject)
            {
                indexthisObject = i;
                break;
            }
        }
        arrowLocator.enabled = false;
        if (indexthisObject == 0)
        {
            Enable_Waypoint();
            
        }
        else if (indexthisObject == 1)
        {
            // The second waypoint is shown ahead of time but not armed, so the player passing it
            // early does nothing.
            firstChild.SetActive(true);
            detectPlayer = false;
        }
        else
        {
            firstChild.SetActive(false);
            detectPlayer = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle)
        {
            // Ignored unless the collider's parent Rigidbody belongs to the player's vehicle.
            if (col.gameObject.GetComponentInParent<Rigidbody>().gameObject == SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle)
            {
                if (detectPlayer)
                {
                    handler.EnableNext(indexthisObject);
                    SingeltonBase<SoundManager>.Instance.Checkopoint();
                }
            }
        }
        if (col.CompareTag("RacerVehicle"))
        {
            handler.RacerNext(col.gameObject.GetComponentInParent<EVP.VehicleFollowInput>(), indexthisObject);
        }
    }
    public void Enable_Waypoint()
    {
        firstChild.SetActive(true);
        detectPlayer = true;
        if (handler.arrowStatus)
        {
            handler.EnableArrow(true);
        }
    }
    /// <summary>
    /// Shows the marker without arming it; the handler uses this to preview the waypoint after the
    /// next.
    /// </summary>
    public void Enable_WaypointIndicator()
    {
        firstChild.SetActive(true);
    }
    public void Disable_Waypoint()
    {
        firstChild.SetActive(false);
        detectPlayer = false;
        arrowLocator.enabled = false;
    }
}
