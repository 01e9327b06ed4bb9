/*
 * Runs one pooled pedestrian. Start hands the target, self and weapon objects to its behavior
 * tree, Update switches the Animator on only near the camera view, and trigger events drive the
 * rest. Entering a path point picks that path's points, sometimes reversed, and enables the tree.
 * Leaving a removal zone calls ResetValues, which clears state, disables the tree, asks the shared
 * spawner to place this object again, and re-enables the enemy two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks.Unity.UnityGameObject;
public class PedistrianScript : MonoBehaviour {

    // --- [Intance Objects]
    public Animator mAnim;
    public HealthEnemy mHealth;
    public BehaviorTree pedestrianBehavior;
    public GangsterPedistrianSpwanner spawner;
    public GangsterSpwanner spawner2;
    public Rigidbody mRigidbody;
    [HideInInspector]
    public List<GameObject> pointsObject;

    // --- [Game Objects]
    [HideInInspector][Header("GameObjects")]
    public GameObject target;
    [HideInInspector] public GameObject self;
    public GameObject weapon;
    GameObject OuterCircle;
    public GameObject pistolFlash;

    // --- [Bools]
    [HideInInspector] [Header("Bools")]
    public bool IsEmergency;
    [HideInInspector] public bool isHit;
    [HideInInspector] public bool runAway;   
    [HideInInspector] public bool isRespawned;
    [HideInInspector] public bool isGangsterRespawned;
    [HideInInspector] public bool repeatCheck;
    private bool readyToDie;
    public bool isLady;  

    // --- [Int]
    [Header("Int")]
    public int bulletDamage;
    public int punchDamage;

    // --- [Instantiates]
    void Start () {
        mAnim = GetComponent<Animator>();
        mHealth = GetComponent<HealthEnemy>();
        pedestrianBehavior = GetComponent<BehaviorTree>();
        mRigidbody = GetComponent<Rigidbody>();      
        repeatCheck = false; 
        if (pedestrianBehavior)
        {
            pedestrianBehavior.SetVariableValue("Target", target);
            pedestrianBehavior.SetVariableValue("Self", self);
            pedestrianBehavior.SetVariableValue("Weapon", weapon);
        }
	}


    void Update () {

        var screenPoint = Camera.main.WorldToViewportPoint(transform.position);
        // Viewport coordinates run from 0 to 1 across the screen, so the ±5 bounds keep animating
        // up to several screen widths outside the view, and z > -5 still counts points up to 5
        // units behind the camera.
        var onScreen = screenPoint.z > -5f && screenPoint.x > -5f && screenPoint.x < 5f && screenPoint.y > -5f && screenPoint.y < 5f;
        if (onScreen){

            mAnim.enabled = true;
        }else{

            mAnim.enabled = false;
        }
    }

    /// <summary>
    /// Returns the pedestrian to its spawn state: flags and tree variables are cleared, health goes
    /// back to 100, and the tree is disabled before the spawner repositions the object.
    /// </summary>
    public void ResetValues() {   

        runAway = false;
        isRespawned = false;      
        isGangsterRespawned = false;
        readyToDie = false;
        repeatCheck = false;
        pedestrianBehavior.SetVariableValue("IsHit", false);
        pedestrianBehavior.SetVariableValue("IsEmergency", false);
        // Clears a static flag on PlayerFightHandler that every pedestrian shares.
        PlayerFightHandler.lockTarget = false;

        if (!mHealth)  mHealth = GetComponent<HealthEnemy>();
 
        mHealth.Reset_AnimatorValue();
        mHealth.health = 100;
        pedestrianBehavior.enabled = false;
        mHealth.Threatened_Status(false);

        if (gameObject != null && SingeltonBase<GameManager>.Instance.gameplayScript.pedistriansHandler.spwannerScript != null)
			SingeltonBase<GameManager>.Instance.gameplayScript.pedistriansHandler.spwannerScript.SpawnNewPedestrians(gameObject); // Respawn Pedestrian

        // EnableEnemy runs only after a 2 second wait, which gives the respawn time before the
        // enemy is active again.
        StartCoroutine(DelayedCallings());
    } 

    IEnumerator DelayedCallings() {

        yield return new WaitForSeconds(2f);
        GetComponent<HealthEnemy>().EnableEnemy();
    }

    void OnTriggerExit(Collider other){

        if (other.CompareTag ("PedestriansRemove") && !readyToDie) {

            OuterCircle = other.gameObject;
            readyToDie = true;
            ResetValues();
        } 
        else if (other.tag == "PedistrianPoint") {

            repeatCheck = false;
        }
    }

    void OnTriggerEnter (Collider other){ // Collision Trigger

        if (other.gameObject.tag == "VehicleHitTrigger" ) { // Only take damage from car above speed 1

            // Speed is read from the Rigidbody on the trigger or its parents; 100 matches the full
            // health that ResetValues sets.
            if (other.GetComponentInParent<Rigidbody>().velocity.magnitude > 1)
			GetComponent<HealthEnemy>().ApplyCarDamage(gameObject, 100);                       
        } 

       if (other.tag == "PedistrianPoint" && !repeatCheck && !runAway)
		{

			// A point reached more than 70 units from the player resets and respawns the
			// pedestrian, and the path selection below still runs.
			if (Vector3.Distance (transform.position, SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.transform.position) > 70f) {

				ResetValues ();
			}


			// Random.Range on ints excludes the upper bound, giving 0 to 5. Values 0 and 1 reverse
			// the path (when the parent has one), so about one time in three.
			if (Random.Range (0, 6) <= 1 && other.transform.parent.GetComponent<SWS.PathManager>())
			{
				// Reversing before reading the points makes the returned list follow the new
				// direction.
				other.transform.parent.GetComponent<SWS.PathManager> ().InverseDirection ();
				pointsObject = other.transform.parent.GetComponent<SWS.PathManager> ().GetPathPointsGameobjects (false);
			}

			else if (other.transform.parent.GetComponent<SWS.PathManager>())
				pointsObject = other.transform.parent.GetComponent<SWS.PathManager> ().GetPathPointsGameobjects (false);

			// If the parent has no PathManager, pointsObject keeps the list from an earlier point
			// and that list is sent again.
			if (pointsObject != null)
				pedestrianBehavior.SetVariableValue ("TargetPoints", pointsObject);

			if (pedestrianBehavior)
				pedestrianBehavior.enabled = true;         

			// Blocks further path-point handling until the pedestrian exits a PedistrianPoint
			// trigger.
			repeatCheck = true;
           
		}
    }


    void CheckTeleport() // Pedestrian Stuck Checker <== Pedestrians are often to get stuck due to complex pathing chart/tree
    {
        Debug.Log("5");
        // Respawns through the spawner assigned in the inspector and reschedules itself every 2
        // seconds for as long as isRespawned stays false.
        if (!isRespawned)
        {
            spawner.SpawnNewPedestrians(gameObject); // Respawm Pedestrian
            Invoke("CheckTeleport", 2);
        } 
    }

}
