/*
 * Chooses what a gangster AI pursues and passes it to its behavior tree as the Target and Self
 * variables. Killers with no target scan every 2 seconds for the nearest pedestrian, and player
 * killers target the player each time they are enabled. A pedestrian target whose HealthEnemy
 * reports dead is dropped. Boss gangsters with a targetCar walk into the car, with outcomes that
 * depend on the level, in FixedUpdate and in the CarDoor and FightPoint triggers. Collisions and
 * triggers with moving vehicles apply car damage through HealthEnemy.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;

public class GangsterScript : MonoBehaviour
{
    public enum gangsterType
    {
        isKiller,
        isRobber,

        isPlayerKiller
    };

    /// <summary>
    /// Only bosses run the car-walking block at the top of FixedUpdate.
    /// </summary>
    public bool isBoss = false;

    /// <summary>
    /// While this is set on a boss, FixedUpdate moves the boss toward carInsideTarget while it
    /// faces carFrontTarget; clearing it stops that movement.
    /// </summary>
    public Transform targetCar;
    public Transform carFrontTarget;
    public Transform carInsideTarget;

    public Animator mAnim;
    public HealthEnemy mHealth;
    public BehaviorTree mBehavior;
    public Rigidbody mRigidbody;
    public HealthEnemy enemyHealth;
    public gangsterType gangsterState;

    [Header("GameObjects")]
    public GameObject target;

    public GameObject weapon;
    public GameObject exclamationMark;

    [Header("Bools")]
    [HideInInspector]
    public bool isHit;

    [Header("Float")]
    private float time;

    /// <summary>
    /// Walking speed in units per second before the 1.2 divisor; the CarDoor and FightPoint
    /// triggers on level 3 lower it.
    /// </summary>
    private float speed = 2;
    /// <summary>
    /// Scales the Forward Animator value; FightPoint on level 3 sets it to 0, which stops the walk
    /// animation.
    /// </summary>
    private float fwdspeed = 1;

    /// <summary>
    /// Clears the previous target and the tree's Self so that a reused gangster does not resume an
    /// old pursuit. On the first enable mBehavior is not cached yet, so Self is left as it is.
    /// </summary>
    private void OnEnable()
    {
        enemyHealth = null;
        target = null;
        if (mBehavior)
            mBehavior.SetVariableValue("Self", null);
        if (gangsterState == gangsterType.isPlayerKiller)
            SetNewtarget(FindObjectOfType<PlayerHandler>().player);
    }

    private void Start()
    {
        // A gangster object named ganLv1 starts in melee-fight animation mode.
        if (name == "ganLv1")
        {
            GetComponent<Animator>().SetBool("isMeleeFight", true);
        }
        mAnim = GetComponent<Animator>();
        mHealth = GetComponent<HealthEnemy>();
        mBehavior = GetComponent<BehaviorTree>();
        mRigidbody = GetComponent<Rigidbody>();
        HandleExclamationMark(false);
    }

    private void FixedUpdate()
    {
        if (isBoss)
        {
            if (targetCar != null)
            {
                transform.LookAt(carFrontTarget);
                mAnim.SetFloat("Forward", fwdspeed * 0.5f);
                // With speed 2 the movement is 2 / 1.2, about 1.67 units per second.
                var step = speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, carInsideTarget.position, step / 1.2f);

                // Outside level 4, coming within 1.2 units ends the walk: on level 3 the car's
                // SmartAICar2_3 is also enabled, and on every level except 13 the gangster is
                // hidden.
                if (Vector3.Distance(transform.position, carInsideTarget.position) < 1.2f && UserPrefs.currentLevel != 4)
                {
                    if(UserPrefs.currentLevel == 3)
                        targetCar.GetComponent<SmartAICar2_3>().enabled = true;
                    if(UserPrefs.currentLevel != 13)
                        gameObject.SetActive(false);
                }
                // On level 4 the boss stays visible and stops within 0.2 units, which clears
                // targetCar and the Forward value.
                if (Vector3.Distance(transform.position, carInsideTarget.position) < 0.2f && UserPrefs.currentLevel == 4)
                {
                    targetCar = null;
                    mAnim.SetFloat("Forward", fwdspeed * 0);
                }

                

            }
        }
        // Targets are rescanned only for killers with no target, at most every 2 seconds; every
        // other case falls to the else branch.
        if (target == null && gangsterState == gangsterType.isKiller)
        {
            time += Time.deltaTime;
            if (time > 2f)
            {
                LocatePedestrian();
                time = 0;
            }
        }
        else
        {
            // Only LocatePedestrian sets enemyHealth, so this drop applies to pedestrian targets,
            // and the tree keeps its last Target variable.
            if (enemyHealth && !enemyHealth.isAlive)
            {
                target = null;
            }
        }
    }
    public void TakeMoney()
    {
        if (mAnim == null)
            mAnim = GetComponent<Animator>();
        mAnim.SetTrigger("TakeMoney");
    }

    #region AIHandling

    /// <summary>
    /// Picks the nearest Pedistrian-tagged collider on the Enemy layer within 500 units. When none
    /// is found the target stays null and the next scan comes 2 seconds later.
    /// </summary>
    private void LocatePedestrian()
    {
        var hitColliders = Physics.OverlapSphere(transform.position, 500, LayerMask.GetMask("Enemy"));
        var shortestdist = 500f;
        GameObject objDetected = null;

        for (var i = 0; i < hitColliders.Length; i++)
            if (hitColliders[i].CompareTag("Pedistrian") && Vector3.Distance(gameObject.transform.position, hitColliders[i].transform.position) < shortestdist)
            {
                shortestdist = Vector3.Distance(gameObject.transform.position, hitColliders[i].transform.position);
                objDetected = hitColliders[i].gameObject;
            }

        if (objDetected)
        {
            target = objDetected;
            enemyHealth = target.GetComponent<HealthEnemy>();
            Start_GangsterBehaviour();
        }
    }

    /// <summary>
    /// Runs the same nearest search over RoberyBuilding colliders on the RoberyPlace layer. It
    /// leaves enemyHealth unset, so the death check never clears this target.
    /// </summary>
    private void LocateRoberyPlace()
    {
        var hitColliders = Physics.OverlapSphere(transform.position, 500, LayerMask.GetMask("RoberyPlace"));
        var shortestdist = 500f;
        GameObject objDetected = null;

        for (var i = 0; i < hitColliders.Length; i++)
            if (hitColliders[i].CompareTag("RoberyBuilding") && Vector3.Distance(gameObject.transform.position, hitColliders[i].transform.position) < shortestdist)
            {
                shortestdist = Vector3.Distance(gameObject.transform.position, hitColliders[i].transform.position);
                objDetected = hitColliders[i].gameObject;
            }

        if (objDetected)
        {
            target = objDetected;
            Start_GangsterBehaviour();
        }
    }

    /// <summary>
    /// Writes both Target and Self, because OnEnable clears Self.
    /// </summary>
    private void Start_GangsterBehaviour()
    {
        if (!mBehavior)
            mBehavior = GetComponent<BehaviorTree>();
        mBehavior.SetVariableValue("Target", target);
        mBehavior.SetVariableValue("Self", gameObject);
    }

    /// <summary>
    /// Accepts any object, including null, as the target and leaves enemyHealth untouched.
    /// </summary>
    public void SetNewtarget(GameObject _target)
    {
        target = _target;
        if (!mBehavior)
            mBehavior = GetComponent<BehaviorTree>();
        mBehavior.SetVariableValue("Target", target);
        mBehavior.SetVariableValue("Self", gameObject);
    }

    public void HandleExclamationMark(bool val)
    {
        if (exclamationMark)
            exclamationMark.SetActive(val);
        else
            Debug.Log("ExclamationMark Not Assigned!");
    }

    

    #endregion

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("PedestriansRemove"))
        {
        }
    }

    /// <summary>
    /// A hit counts only when the vehicle's Rigidbody moves faster than 1 unit per second; the
    /// damage source passed on is the object that holds VehicleHealth.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("VehicleHitTrigger") || other.gameObject.CompareTag("Vehicle") ||
            other.gameObject.CompareTag("PlayerCar"))
        {
            if ((other.gameObject.GetComponentInParent<Rigidbody>()).velocity.magnitude > 1f)
            {
                GetComponent<HealthEnemy>().ApplyCarDamage(other.gameObject.GetComponentInParent<VehicleHealth>().gameObject, 100);
            }
        }
    }

    /// <summary>
    /// Trigger colliders get the same vehicle damage check as OnCollisionEnter.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("VehicleHitTrigger") || other.gameObject.CompareTag("Vehicle") ||
            other.gameObject.CompareTag("PlayerCar"))
        {
            if ((other.GetComponentInParent<Rigidbody>()).velocity.magnitude > 1f)
            {
                GetComponent<HealthEnemy>().ApplyCarDamage(other.GetComponentInParent<VehicleHealth>().gameObject, 100);
            }
        }
        // On level 3 a CarDoor trigger stops walking, opens that door's Animator, and schedules
        // getIntoCar and startCarMovement half a second later.
        if (other.gameObject.CompareTag("CarDoor"))
        {
            if (UserPrefs.currentLevel == 3)
            {
                mAnim.SetFloat("Forward", 0);
                speed = 1; 
                other.gameObject.GetComponent<Animator>().SetBool("OpenCarDoor", true);
                Invoke("getIntoCar", 0.5f);
            }

            if (UserPrefs.currentLevel == 3)
            {
                mAnim.SetFloat("Forward", 0);
                speed = 1;
                Invoke("startCarMovement", 0.5f);
            }
        }

        // Setting both values to zero freezes the boss walk in FixedUpdate, since both the step
        // and Forward become 0.
        if (other.tag == "FightPoint" && UserPrefs.currentLevel == 3)
        {
            fwdspeed = 0;
            speed = 0;
        }
    }

    /// <summary>
    /// Plays the enter-car animation, then hides the gangster a second later.
    /// </summary>
    void getIntoCar()
    {
        mAnim.SetBool("GetInCar", true);
        Invoke("startCarMovement", 1.0f);
    }

    void startCarMovement()
    {
       gameObject.SetActive(false);
    }
}
