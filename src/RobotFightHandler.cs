/*
 * Runs a robot's ranged attack. Fire sets the Animator's "Shoot" trigger and clears canAttack,
 * then FixedUpdate counts time until canAttack is set again. FireWeapon fires the shot itself: it
 * plays sound and muzzle effects, then raycasts forward and acts on whatever it hits according to
 * its tag. The other public methods threaten nearby pedestrians, clear the behavior tree's
 * "IsEmergency" flag when the player is in a car, and turn the robot toward a target. Start takes
 * the Animator, behavior tree and RobotScript from the same GameObject.
 */
using UnityEngine;

public class RobotFightHandler : MonoBehaviour {

    Animator m_Anim;
    public BehaviorDesigner.Runtime.BehaviorTree mBehavior;
    public RobotScript mRobotScript;

    [Header("Bool")]
    public bool canAttack = true;

    [Header("Int")]
    public int attackDamage = 10;

    [Header("Transfrom")]
    Transform target;
    public Transform firePoint;
    public GameObject bulletHitEffect;
    
    [Header("ParticleSystem")]
    public GameObject[] fireMuzzle;
    public ParticleSystem fireMuzzleParticleType;

    public float attackDelay;
    private float time;

    public bool isPlatformRobot;
    public bool muteSound;
    // Use this for initialization
    void Start () {
        m_Anim = GetComponent<Animator>();
        mBehavior = GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
        mRobotScript = GetComponent<RobotScript>();
	}



    /// <summary>
    /// While canAttack is false, time adds Time.deltaTime, which is the fixed step inside
    /// FixedUpdate. The greater-than-10 check comes first, so attackDelay 15 re-arms just after 10
    /// seconds, while attackDelay 2 re-arms at 2 seconds.
    /// </summary>
    void FixedUpdate()
    {
        if (!canAttack)
        {
            time += Time.deltaTime;
            if(time > 10)
            {
                canAttack = true;
                time = 0;
            }
            else if (time >= attackDelay)
            {
                canAttack = true;
                time = 0;            
            }
        }
    }

    void Fire()
    {
        if(canAttack)
        {
            UpdateAnimator(true);
        }     
    }
    /// <summary>
    /// canAttack is checked again here, so only a re-armed robot triggers "Shoot". Clearing it
    /// starts the FixedUpdate cooldown. The Animator is fetched again if it was not set by Start.
    /// </summary>
    private void UpdateAnimator(bool fire)
    {
        if (m_Anim == null)
        {
            m_Anim = GetComponent<Animator>();
        }

        if (fire && canAttack)
        {
            m_Anim.SetTrigger("Shoot");
            canAttack = false;
        }
    }

    void FireWeapon()
    {
        if(!muteSound)
        {
            SingeltonBase<SoundManager>.Instance.ShotGunFire2();
        }

        // Platform robots switch on two muzzle objects, so fireMuzzle needs at least two entries.
        // Other robots use one particle system, and Stop before Play makes it restart even while
        // it is still emitting.
        if (isPlatformRobot)
        {
            if (fireMuzzle[0])
            {
                fireMuzzle[0].SetActive(true);
            }
            if (fireMuzzle[1])
            {
                fireMuzzle[1].SetActive(true);
            }
        }
        else
        {
            fireMuzzleParticleType.Stop();
            fireMuzzleParticleType.Play();
        }

        Vector3 forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        // The ray starts 1.5 units above the pivot and reaches 50 units along local forward.
        // Pedestrians take half damage by integer division, so 11 gives 5. Vehicles always take
        // 50, whatever attackDamage is.
        if (Physics.Raycast(transform.position + new Vector3(0, 1.5f, 0), forward, out hit, 50f))
        {
            if (hit.collider.CompareTag("Player"))
            {
                hit.collider.gameObject.GetComponent<HealthPlayer>().ApplyDamage(attackDamage);
            }
            else if (hit.collider.CompareTag("Pedistrian"))
            {
                hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, attackDamage/2, 100, false);
            }
            else if (hit.collider.CompareTag("RoberyBuilding"))
            {
                if (hit.collider.gameObject.GetComponent<RoberyHandling>())
                {
                    hit.collider.gameObject.GetComponent<RoberyHandling>().Init_Effects();
                }
            }
            else if (hit.collider.CompareTag("Vehicle"))
            {
                hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(50f);
            }

            // The sound and hit effect play for any hit, whether or not the tag matched.
            if (!muteSound)
            {
                SingeltonBase<SoundManager>.Instance.ExplosionSound();
            }
            
            Instantiate(bulletHitEffect, hit.point, Quaternion.identity);
        }
    }

    public void ThreatenSurroundingPeople()
    {
        // Only "Enemy"-layer colliders within 30 units are checked, and pedestrians already marked
        // attacked are skipped.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 30, LayerMask.GetMask("Enemy"));
        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].gameObject.CompareTag("Pedistrian"))
            {
                HealthEnemy mHealth = hitColliders[i].gameObject.GetComponent<HealthEnemy>();
                if(!mHealth.attacked)
                {
                    hitColliders[i].gameObject.GetComponent<HealthEnemy>().Threatened_Status(true);
                }
                
            }
        }
    }

    public void TargetInCarHandling()
    {
        // This only sets the flag to false and never sets it back to true.
        if(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
        {
            mBehavior.SetVariableValue("IsEmergency", false);
        }
    }

    void ThreatTarget(GameObject mtarget)
    {
        if (mtarget.GetComponent<HealthEnemy>())
        {
            mtarget.GetComponent<HealthEnemy>().Threatened_Status(true);
        }
    }

    public void LookAtTarget(GameObject target)
    {
        // LookAt also pitches the robot when the target is at a different height.
        transform.LookAt(target.transform.position);
    }
}
