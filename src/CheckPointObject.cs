/*
 * Arms one checkpoint at a time, in the child order of a CheckPointsHandler, and reports to the
 * handler when the player passes it. Start finds this object's sibling index. Index 0 arms itself
 * after a half-second delay, and every other checkpoint hides its first child until the handler
 * arms it through EnableWaypoint. While armed, the player's vehicle entering the trigger makes the
 * handler disarm this checkpoint and arm the next. The player on foot also counts when the handler
 * allows it. In car-robbery mode, the entering car must instead have a name listed in the
 * handler's vehicleNames.
 */
using UnityEngine;

public class CheckPointObject : MonoBehaviour
{
    CheckPointsHandler handler;
    public int indexthisObject;
    public bool detectVehicle = true;
    public GameObject firstChild;
    public bool detectPlayer;
    public bool detectHumanPlayer;
    public OffscreenLocator arrowLocator;

    void Start()
    {
        handler = transform.parent.GetComponent<CheckPointsHandler>();
        arrowLocator = GetComponent<OffscreenLocator>();
        // The first child is the part shown while the checkpoint is armed; a checkpoint with no
        // children throws here.
        firstChild = transform.GetChild(0).gameObject;
        arrowLocator.enabled = false;
        // The position among the handler's children becomes the index passed to EnableNext, so the
        // handler's array must list checkpoints in the same order.
        for (int i = 0; i < handler.gameObject.transform.childCount; i++)
        {
            if (gameObject == handler.gameObject.transform.GetChild(i).gameObject)
            {
                indexthisObject = i;
                break;
            }
        }

        if (indexthisObject == 0)
        {
            EnableWaypoint();
        }
        else
        {
            firstChild.SetActive(false);
        }
    }

    public void EnableWaypoint()
    {
        // Arming happens only after the half-second delay, so a vehicle that reaches this
        // checkpoint within that time is not counted.
        Invoke("Enable_Waypoint", 0.5f);
    }

    void OnTriggerEnter(Collider col)
    {
        // Unity's bool conversion makes this true when the handler was never found or has been
        // destroyed.
        if(handler == false){
            return;
        }
        if(handler.isCarRoberCheckpoint){
            if (col.CompareTag("Vehicle") && detectVehicle && SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle)
            {
                // Component.name is the GameObject's name, so the match is against the name of the
                // car object carrying VehicleInfo, such as "Specter Blue".
                string v_Name = col.gameObject.GetComponentInParent<VehicleInfo>().name;
                if (detectPlayer) {
                    for (int i = 0; i < handler.vehicleNames.Length; i++)
                    {
                        if (v_Name == handler.vehicleNames[i])
                        {
                            handler.EnableNext(indexthisObject);
                            // vehicleNames is shared by every checkpoint, so overwriting the match
                            // with "Done" stops the same car from satisfying a later checkpoint.
                            handler.vehicleNames[i] = "Done";
                            SingeltonBase<SoundManager>.Instance.Checkopoint();
                            SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript.StopnOut(true, true);
                            break;
                        }
                    }
                }
            }
        }else{
            if (col.CompareTag("Vehicle") && detectVehicle && SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle)
            {
                // Only the car the player drives counts: the collider's parent Rigidbody object
                // must be playerVehicle, so other cars passing through are ignored.
                if (col.gameObject.GetComponentInParent<Rigidbody>().gameObject == SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle)
                {
                    if(detectPlayer){
                        handler.EnableNext(indexthisObject);
                        SingeltonBase<SoundManager>.Instance.Checkopoint();
                    }
                }
            }
        
            if (col.CompareTag("Player"))
            {
                if(detectPlayer && detectHumanPlayer){
                    handler.EnableNext(indexthisObject);
                    SingeltonBase<SoundManager>.Instance.Checkopoint();
                }
            }
        }
        
    }
    void Enable_Waypoint()
    {
        firstChild.SetActive(true);
        detectPlayer = true;
        // The on-foot flag is copied from the handler each time the checkpoint is armed, so
        // changing the handler setting affects only checkpoints armed afterwards.
        if(handler.detectHumanPlayerStatus){
            detectHumanPlayer = true;
        }else{
            detectHumanPlayer = false;
        }
        
        if (handler.arrowStatus)
        {
            try  
            {   
            }  
            catch (System.Exception)  
            {
                DebugNew.LogError("Exception");
            } 
        }
    }
    public void Disable_Waypoint()
    {
        firstChild.SetActive(false);
        detectPlayer = false;
        detectHumanPlayer = false;
        arrowLocator.enabled = false;
    }
}
