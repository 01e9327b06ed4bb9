/*
 * Drives an AI car that chases a target, escapes from it or drives to waypoints, and deals damage
 * on collisions. Start detaches the object, finds the target by tag if none is assigned, and
 * passes the target transforms to the SmartAICar2_3 component. In chase mode, hitting the target
 * records the target's position, damages both cars and schedules CheckReversal one second later.
 * CheckReversal reverses the car if the target has barely moved, and repeats while contact lasts.
 * In escape mode the car takes damage based on the speed of the body that hit it. In reverse
 * chase, Update activates the next checkpoint and the listed objects and calls
 * ApplyDamageByExplosion once the target is more than 120 units away.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChaseModeHandler : MonoBehaviour
{
    public GameObject NextCheckpoint;
    public CarMode carMode;
    public TargetMode targetMode;
    public GameObject[] ObjectsToEnable;
    public Transform Target;
    [Header("If Not Assigned Target,It will find by Tag")]
    public string TargetTag;
    private SmartAICar2_3 AI;
    private VehicleHealth targetHealth;

    [HideInInspector]
    public Vector3 LastTargetPosition;
    [HideInInspector]
    public bool IsInContanct;
    public bool isReverseChase = true;
    public float DamageEffect = 10;
    public float AcceptingDamage = 10;
    /// <summary>
    /// Per-axis slack for IsTargetChangingPosition; only x and z are checked, so the y component
    /// has no effect.
    /// </summary>
    public Vector3 PositionThresholdVector = new Vector3(3, 3, 3);
    private Vector3 DeltaVector;
    [HideInInspector]
    public VehicleHealth vehicleHealth;
    [Header("Proportion of Damage Applied on Attacker")]
    [Range(0, 1)]
    public float SelfDamange = 0.3f;

    // Use this for initialization
    void Start()
    {
        // With the parent cleared, the car's transform is in world space and no longer follows its
        // former parent.
        transform.parent = null;
        AI = GetComponent<SmartAICar2_3>();
        if (!Target)
        {
            // FindGameObjectWithTag returns null when no object has the tag, so reading .transform
            // then throws.
            Target = GameObject.FindGameObjectWithTag(TargetTag).transform;
        }
        // Must come after AI is fetched, because AssignTarget calls into it.
        AssignTarget(Target, targetMode);

        vehicleHealth = GetComponent<VehicleHealth>();
    }

    /// <summary>
    /// Single passes the target itself. WayPoints passes the target's direct children in hierarchy
    /// order, so a parent with children A, B, C gives [A, B, C]. Both modes overwrite TargetTag,
    /// which the collision and trigger checks compare against.
    /// </summary>
    public void AssignTarget(Transform Target, TargetMode mode = TargetMode.Single)
    {
        switch (mode)
        {
            case TargetMode.Single:
                AI.AssignTarget(new Transform[] { Target });
                TargetTag = Target.transform.tag;
                break;
            case TargetMode.WayPoints:
                List<Transform> transforms = new List<Transform>();
                for (int i = 0; i < Target.transform.childCount; i++)
                {
                    transforms.Add(Target.transform.GetChild(i));
                }
                // The tag comes from the first BoxCollider found on the waypoint parent or its
                // children, so that object decides which hits count as the target.
                TargetTag = Target.GetComponentInChildren<BoxCollider>().transform.tag;
                AI.AssignTarget(transforms.ToArray());
                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isReverseChase)
        {
            // Runs on every frame while the target is more than 120 units away and this car's
            // VehicleHealth is destroyable.
            if (Vector3.Distance(transform.position, Target.position) > 120f && GetComponent<VehicleHealth>().isdestroyable)
            {
                if (NextCheckpoint)
                    NextCheckpoint.SetActive(true);
                foreach (var item in ObjectsToEnable)
                {
                    item.SetActive(true);
                }
                if (!GetComponent<VehicleHealth>().ApplyDamageByExplosion())
                    return;
            }
        }
    }

    public bool IsTargetChangingPosition()
    {
        DeltaVector = Target.transform.position - LastTargetPosition;

        // The non-short-circuit | evaluates every comparison. The result is true when the target
        // moved past the threshold on x or z; a delta of (2, 10, -4) with the default 3 gives true
        // through z.
        return DeltaVector.x > PositionThresholdVector.x | DeltaVector.x < -PositionThresholdVector.x | DeltaVector.z > PositionThresholdVector.z | DeltaVector.z < -PositionThresholdVector.z;
    }

    void CheckReversal()
    {
        // When the target has stayed within the threshold since the recorded position, starts the
        // two Reverse coroutines with arguments (false, 0) and (true, 2).
        if (!IsTargetChangingPosition())
        {
            StartCoroutine(AI.Reverse(false, 0f));
            StartCoroutine(AI.Reverse(true, 2f));

        }
        if (IsInContanct)
        {
            switch (carMode)
            {
                case CarMode.Chase:
                    DamageCar();
                    // Re-invoking itself keeps a one-second loop of damage and reversal checks
                    // running until OnCollisionExit clears IsInContanct. LastTargetPosition is not
                    // refreshed in this loop, so each check still compares against the impact
                    // position.
                    Invoke("CheckReversal", 1f);
                    break;
                case CarMode.Escape:

                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// A null health is skipped, so hitting something without VehicleHealth deals no damage.
    /// Proportion scales DamageEffect, so the default 1 gives the target 10.
    /// </summary>
    void ApplyDamageWithProportion(VehicleHealth vehicleHealth, float Proportion = 1)
    {
        if (vehicleHealth)
        {
            vehicleHealth.ApplyDamage(DamageEffect * Proportion);
        }
    }
    void ApplyDamageOnItSelf()
    {
        ApplyDamageWithProportion(vehicleHealth, SelfDamange);
    }
    void DamageCar()
    {
        // targetHealth is null until a chase collision finds one, and afterwards keeps the last
        // value found.
        ApplyDamageWithProportion(targetHealth);
        ApplyDamageOnItSelf();
    }

    void OnCollisionEnter(Collision col)
    {
        switch (carMode)
        {
            case CarMode.Chase:
                if (col.gameObject == Target | col.gameObject.CompareTag(TargetTag))
                {
                    print(col.gameObject);
                    // Saved so the delayed CheckReversal can tell whether the target moved after
                    // the hit.
                    LastTargetPosition = Target.transform.position;
                    Invoke("CheckReversal", 1f);
                    // Health is looked up on the hit object first, then on its parents.
                    if (col.gameObject.GetComponent<VehicleHealth>())
                    {
                        targetHealth = col.gameObject.GetComponent<VehicleHealth>();
                    }
                    else if (col.gameObject.GetComponentInParent<VehicleHealth>())
                    {
                        targetHealth = col.gameObject.GetComponentInParent<VehicleHealth>();
                    }
                    DamageCar();
                    IsInContanct = true;
                }
                break;
            case CarMode.Escape:
                Rigidbody rigidbody;
                if (col.gameObject.GetComponent<Rigidbody>())
                {
                    rigidbody = col.gameObject.GetComponent<Rigidbody>();
                }
                else
                {
                    rigidbody = col.gameObject.GetComponentInParent<Rigidbody>();
                }
                if (rigidbody)
                {
                    // Damage taken is half the other body's speed, so a body moving at 20 units
                    // per second deals 10.
                    vehicleHealth.ApplyDamage(rigidbody.velocity.magnitude / 2);
                    print(rigidbody.velocity.magnitude);
                }
                
                if (col.gameObject.GetComponent<VehicleHealth>())
                {
                    // The other car takes the SelfDamange share of DamageEffect, for example 0.3 ×
                    // 10 = 3.
                    ApplyDamageWithProportion(col.gameObject.GetComponent<VehicleHealth>(),SelfDamange);
                }
                else
                {
                    ApplyDamageWithProportion(col.gameObject.GetComponentInParent<VehicleHealth>(), SelfDamange);
                }
                break;
            default:
                break;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // && binds more loosely than |, so the vehicle stops only in Waypoint mode.
        if (carMode == CarMode.Waypoint && col.gameObject.CompareTag(TargetTag) | col.gameObject == Target)
        {
            print("CHeck");
            AI.StopVehicle();
        }
    }

    void OnCollisionExit(Collision col)
    {
        // Clearing the flag ends the CheckReversal loop at its next run.
        if (col.gameObject == Target | col.gameObject.CompareTag(TargetTag))
        {
            IsInContanct = false;
        }
    }
}
