/*
 * Drives a gangster's combat. It shows the held weapon for weaponType, sets Animator parameters
 * for melee or gun fighting, and applies hits through short forward raycasts. MeleeDamageEnemy and
 * FireWeapon resolve a hit, pick damage with GetCurWeaponDamage and store the next attackDelay.
 * FixedUpdate counts time while canAttack is false and restores it once that delay passes, and
 * Attack and Fire set their triggers only while canAttack is true. The Animator, BehaviorTree and
 * GangsterScript come from the same GameObject and are cached in Start; methods re-fetch the
 * Animator when it is null because OnEnable can run before Start.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

public class GangsterFightHandler : MonoBehaviour
{
    /// <summary>
    /// When set, FireWeapon returns before doing anything, so the shot has no sound, damage, muzzle
    /// flash or cooldown change.
    /// </summary>
    public bool HideAudio;
    private Animator m_Anim;
    public BehaviorTree pediBehavior;
    public GangsterScript mGangsterScript;

    [Header("Transfrom")]
    private Transform target;

    [Header("Bool")]
    public bool canAttack = true;

    [Header("Int")]
    public int meleeDamage = 10;

    public int batDamage = 10;
    public int knifeDamage = 10;
    public int hammerDamage = 10;
    public int pistolDamage = 10;
    public int rifleDamage = 10;


    [Header("Float")]
    public float meleeAttackDelay = 2;

    public float pistolDelay = 1f;
    public float rifleDelay = 1;

    [Header("Gameobjects")]
    public GameObject bat_Weapon;

    public GameObject knife_Weapon;
    public GameObject hammer_Weapon;
    public GameObject pistol_Weapon;
    public GameObject rifle_Weapon;
    public GameObject bloodEffect;

    [Header("ParticleSystem")]
    public ParticleSystem pistolMuzzle;
    public ParticleSystem rifleMuzzle;

    /// <summary>
    /// Seconds counted by FixedUpdate while canAttack is false; it is reset to 0 whenever attacking
    /// is allowed again.
    /// </summary>
    private float time;
    /// <summary>
    /// Cooldown in seconds that FixedUpdate waits for; MeleeDamageEnemy and FireWeapon overwrite it
    /// after each attack.
    /// </summary>
    private float attackDelay;
    /// <summary>
    /// Value sent to the AttackMode Animator float; GetRandomAttackType steps it forward and keeps
    /// it below 1.
    /// </summary>
    private float _AttackMode;

    /// <summary>
    /// Also selects damage in GetCurWeaponDamage; values outside 0 to 5 show no weapon and use
    /// meleeDamage.
    /// </summary>
    [Tooltip("0 = handfight , 1 = bat , 2 = knife , 3 = bat2, 4 = Pistol , 5 = Rifle ")]
    public int weaponType;

    /// <summary>
    /// On the first enable m_Anim is still null because Start has not run, so only
    /// WeaponInitialization runs here. On later enables the cached Animator gets WeaponType again.
    /// </summary>
    private void OnEnable()
    {
        if (m_Anim)
            m_Anim.SetInteger("WeaponType", weaponType);
        WeaponInitialization();
    }

    private void Start()
    {
        // Slows all animations of level 1 gangsters to 80 percent speed; it reads the Animator
        // directly because m_Anim is only cached on the next line.
        if (UserPrefs.currentLevel == 1)
        {
            GetComponent<Animator>().speed = 0.8f;
        }
        m_Anim = GetComponent<Animator>();
        pediBehavior = GetComponent<BehaviorTree>();
        mGangsterScript = GetComponent<GangsterScript>();
        m_Anim.SetInteger("WeaponType", weaponType);
        WeaponInitialization();
    }

    private void FixedUpdate()
    {
        // The cooldown ends once time reaches attackDelay and never lasts past 10 seconds, even
        // when attackDelay is larger; with attackDelay 3, canAttack comes back after about 3
        // seconds of fixed steps.
        if (!canAttack)
        {
            time += Time.deltaTime;
            if (time > 10)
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

    /// <summary>
    /// Bat, knife and hammer objects are hidden first so that only one melee weapon shows; pistol
    /// and rifle are only switched on here, together with their Animator bool.
    /// </summary>
    private void WeaponInitialization()
    {
        if (bat_Weapon)
            bat_Weapon.SetActive(false);
        if (knife_Weapon)
            knife_Weapon.SetActive(false);
        if (hammer_Weapon)
            hammer_Weapon.SetActive(false);
        if (!m_Anim)
            m_Anim = GetComponent<Animator>();
        // Type 0, hand fighting, leaves every melee weapon hidden. Type 3 shows the bat object.
        if (weaponType > 0)
        {
            if (weaponType == 1)//bat
                bat_Weapon.SetActive(true);
            else if (weaponType == 2)//knife
                knife_Weapon.SetActive(true);
            else if (weaponType == 3)//hammer
                bat_Weapon.SetActive(true);
            else if (weaponType == 4)//pistol
            {
                pistol_Weapon.SetActive(true);
                m_Anim.SetBool("isPistol", true);
            }
            else if (weaponType == 5)//rifle
            {
                rifle_Weapon.SetActive(true);
                m_Anim.SetBool("isRifle", true);
            }
        }
    }

    /// <summary>
    /// Hides all five weapon objects and skips unassigned ones; the Animator bools set by
    /// WeaponInitialization stay as they are.
    /// </summary>
    public void DisableWeapons()
    {
        if (bat_Weapon)
            bat_Weapon.SetActive(false);
        if (knife_Weapon)
            knife_Weapon.SetActive(false);
        if (hammer_Weapon)
            hammer_Weapon.SetActive(false);
        if (pistol_Weapon)
            pistol_Weapon.SetActive(false);
        if (rifle_Weapon)
            rifle_Weapon.SetActive(false);
    }


    /// <summary>
    /// Puts the Animator into melee mode, which also clears gun mode, then fires the Attack
    /// trigger.
    /// </summary>
    private void Attack()
    {
        if (canAttack)
        {
            HandleisMeleeFight(true);
            UpdateAnimator(true, false);
        }
    }

    private void Fire()
    {
        if (canAttack)
        {
            HandleisGunFight(true);
            UpdateAnimator(false, true);
        }
    }

    /// <summary>
    /// Each trigger needs both its flag and canAttack, so a call during cooldown changes nothing.
    /// </summary>
    private void UpdateAnimator(bool attack, bool fire)
    {
        if (m_Anim == null)
            m_Anim = GetComponent<Animator>();
        if (attack && canAttack)
            m_Anim.SetTrigger("Attack");
        if (fire && canAttack)
            m_Anim.SetTrigger("Shoot");
    }

    /// <summary>
    /// Casts 2 units straight ahead from 1.5 units above the pivot and damages the first collider
    /// hit.
    /// </summary>
    public void MeleeDamageEnemy()
    {
        mGangsterScript.HandleExclamationMark(true);
        var fwd = transform.TransformDirection(Vector3.forward);
        if (Physics.Raycast(transform.position + new Vector3(0, 1.5f, 0), fwd, out var hit, 2f))
        {
            int hitDamage = GetCurWeaponDamage();
            if (hit.collider.CompareTag("Player"))
            {
                hit.collider.gameObject.GetComponent<HealthPlayer>()
                    .ApplyDamage(hitDamage);
                SingeltonBase<SoundManager>.Instance.MeleeAttack();
            }
            else if (hit.collider.CompareTag("Pedistrian"))
            {
                // Pedestrians take half the weapon damage by integer division, so 15 becomes 7.
                if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                {
                    hit.collider.gameObject.GetComponent<HealthEnemy>()
                        .ApplyDamage(gameObject, hitDamage / 2, 100);
                }
                SingeltonBase<SoundManager>.Instance.MeleeAttack();
            }
            else if (hit.collider.CompareTag("Vehicle"))
            {
                // Vehicles lose a fixed 20, whatever the weapon.
                hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(20);
            }
        }
        // Higher weapon types wait longer: with meleeAttackDelay 2, a bat (1) waits 3 seconds and
        // a knife (2) waits 4.
        attackDelay = meleeAttackDelay + weaponType;
    }

    private void FireWeapon()
    {
        if(HideAudio)
            return;
        // Nearby pedestrians are alerted on every shot, whether it hits or not.
        SingeltonBase<SoundManager>.Instance.ShotGunFire();
        ThreatenSurroundingPeople();
        mGangsterScript.HandleExclamationMark(true);
        switch (weaponType)
        {
            // Only the two gun types set a new attackDelay here; for any other type the previous
            // delay stays.
            case 4:
                attackDelay = pistolDelay;
                // Stopping first restarts the muzzle flash even when the previous one is still
                // playing.
                pistolMuzzle.Stop();
                pistolMuzzle.Play();
                break;
            case 5:
                attackDelay = rifleDelay;
                rifleMuzzle.Stop();
                rifleMuzzle.Play();
                break;
        }

        // Damage is dealt only when GangsterScript has a target, and the raycast hits whatever
        // lies straight ahead, not necessarily that target.
        if (GetComponent<GangsterScript>().target)
        {
            // A player sitting in a car is hit without a raycast: the player's vehicle loses a
            // fixed 20 health.
            if (GetComponent<GangsterScript>().target.gameObject.CompareTag("Player") && SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler
                    .playerVehicle.GetComponent<VehicleHealth>().ApplyDamage(20);
            }
            else
            {
                var fwd = transform.TransformDirection(Vector3.forward);
                // Uses the same ray height as melee, but with 50 units of range.
                if (Physics.Raycast(transform.position + new Vector3(0, 1.5f, 0), fwd, out var hit, 50f))
                {
                    int hitDamage = GetCurWeaponDamage();
                    if (hit.collider.CompareTag("Player"))
                    {
                        hit.collider.gameObject.GetComponent<HealthPlayer>()
                            .ApplyDamage(hitDamage);
                        SingeltonBase<SoundManager>.Instance.ShotGunFire();
                        Instantiate(bloodEffect, hit.point, Quaternion.identity);
                    }
                    else if (hit.collider.CompareTag("Pedistrian"))
                    {
                        hit.collider.gameObject.GetComponent<HealthEnemy>()
                            .ApplyDamage(gameObject, hitDamage / 2, 100);
                    }
                    else if (hit.collider.CompareTag("RoberyBuilding"))
                    {
                        // Robbery buildings take no damage here; they only start their effects.
                        if (hit.collider.gameObject.GetComponent<RoberyHandling>())
                        {
                            hit.collider.gameObject.GetComponent<RoberyHandling>().Init_Effects();
                        }
                    }
                    else if (hit.collider.CompareTag("Vehicle"))
                    {
                        hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(20);
                        Instantiate(bloodEffect, hit.point, Quaternion.identity);
                    }
                }
            }
        }
    }

    public void ThreatenSurroundingPeople()
    {
        // Alerts pedestrians within 30 units on the Enemy layer; those already attacked keep their
        // current state.
        var hitColliders = Physics.OverlapSphere(transform.position, 30, LayerMask.GetMask("Enemy"));
        for (var i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].gameObject.CompareTag("Pedistrian"))
            {
                var _ped = hitColliders[i].gameObject.GetComponent<HealthEnemy>();
                if (!_ped.attacked)
                    hitColliders[i].gameObject.GetComponent<HealthEnemy>().Threatened_Status(true);
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes 9, so rand runs from 0 to 8: five of the nine values add 0.2
    /// and four add 0.4. The value wraps to 0 once it reaches 1, so 0.6 plus 0.4 gives 0 and
    /// AttackMode stays below 1.
    /// </summary>
    public void GetRandomAttackType()
    {
        var rand = Random.Range(0, 9);
        if (rand < 5)
            _AttackMode += 0.2f;
        else
            _AttackMode += 0.4f;
        if (_AttackMode >= 1)
            _AttackMode = 0;
        m_Anim.SetFloat("AttackMode", _AttackMode);
    }

    /// <summary>
    /// Melee and gun modes exclude each other, so turning one on turns the other off. The inner
    /// call passes false, so the two methods do not keep calling each other.
    /// </summary>
    public void HandleisMeleeFight(bool val)
    {
        if (m_Anim)
            m_Anim.SetBool("isMeleeFight", val);
        if (val)
            HandleisGunFight(false);
    }

    public void HandleisGunFight(bool val)
    {
        if (!m_Anim)
            m_Anim = GetComponent<Animator>();
        m_Anim.SetBool("isGunFight", val);
        if (val)
            HandleisMeleeFight(false);
    }

    /// <summary>
    /// While the player drives, the behavior tree's IsEmergency variable is set to false; nothing
    /// changes while the player is on foot.
    /// </summary>
    public void TargetInCarHandling()
    {
        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
        {
            pediBehavior.SetVariableValue("IsEmergency", false);
        }
    }

    /// <summary>
    /// Type 3 shares batDamage with type 1, and any unlisted type falls back to meleeDamage.
    /// </summary>
    private int GetCurWeaponDamage()
    {
        if (weaponType == 0)
            return meleeDamage;
        if (weaponType == 1)
            return batDamage;
        if (weaponType == 2)
            return knifeDamage;
        if (weaponType == 3)
            return batDamage;
        if (weaponType == 4)
            return pistolDamage;
        if (weaponType == 5)
            return rifleDamage;
        return meleeDamage;
    }

    /// <summary>
    /// Objects without HealthEnemy are ignored.
    /// </summary>
    private void ThreatTarget(GameObject mtarget)
    {
        if (mtarget.GetComponent<HealthEnemy>())
            mtarget.GetComponent<HealthEnemy>()
                .Threatened_Status(true);
    }


    /// <summary>
    /// Rotates the whole transform toward the point, so a target higher or lower than the gangster
    /// also tilts it.
    /// </summary>
    public void LookAtTarget(GameObject target)
    {
        if (target)
            transform.LookAt(target.transform.position);
    }
}
