/*
 * Chooses what a robot AI pursues and passes it to its behavior tree through the Target and Self
 * variables. Killers with no target scan every 2 seconds for the nearest pedestrian. Player
 * killers target the player, taken from the GameManager singleton, on every enable. A pedestrian
 * target is dropped once its HealthEnemy reports dead. Unlike GangsterScript, it has no boss, car
 * or collision handling.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;

public class RobotScript : MonoBehaviour
{
    public enum gangsterType
    {
        isKiller,
        isRobber,

        isPlayerKiller
    };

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
    /// Resets target state so that a reused robot starts fresh. On the first enable mBehavior is
    /// still null, so SetNewtarget fetches the BehaviorTree itself.
    /// </summary>
    private void OnEnable()
    {
        enemyHealth = null;
        target = null;
        if (mBehavior)
            mBehavior.SetVariableValue("Self", null);
        if (gangsterState == gangsterType.isPlayerKiller)
            SetNewtarget(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player);
    }

    private void Start()
    {
        mAnim = GetComponent<Animator>();
        mHealth = GetComponent<HealthEnemy>();
        mBehavior = GetComponent<BehaviorTree>();
        mRigidbody = GetComponent<Rigidbody>();
        HandleExclamationMark(false);
    }

    /// <summary>
    /// The timer runs only while a killer has no target, so the first scan comes just over 2
    /// seconds after the target is lost.
    /// </summary>
    private void FixedUpdate()
    {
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
            // Clears only the local target; the tree's Target variable keeps the dead pedestrian
            // until a new target is set.
            if (enemyHealth && !enemyHealth.isAlive)
            {
                target = null;
            }
        }
    }

    #region AIHandling

    /// <summary>
    /// The nearest Pedistrian-tagged collider on the Enemy layer within 500 units wins, and the
    /// distance limit shrinks with each closer match.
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
    /// Finds the nearest RoberyBuilding on the RoberyPlace layer. It leaves enemyHealth unset, so
    /// FixedUpdate never drops this target.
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

    private void Start_GangsterBehaviour()
    {
        if (!mBehavior)
            mBehavior = GetComponent<BehaviorTree>();
        mBehavior.SetVariableValue("Target", target);
        mBehavior.SetVariableValue("Self", gameObject);
    }

    /// <summary>
    /// Unlike the Locate methods it leaves enemyHealth untouched, so the death check uses whatever
    /// was set before.
    /// </summary>
    public void SetNewtarget(GameObject _target)
    {
        target = _target;
        if (!mBehavior)
            mBehavior = GetComponent<BehaviorTree>();
        mBehavior.SetVariableValue("Target", target);
        mBehavior.SetVariableValue("Self", gameObject);
    }

    /// <summary>
    /// A missing exclamation mark only logs a message and does not throw.
    /// </summary>
    public void HandleExclamationMark(bool val)
    {
        if (exclamationMark)
            exclamationMark.SetActive(val);
        else
            Debug.Log("ExclamationMark Not Assigned!");
    }

    #endregion
}
