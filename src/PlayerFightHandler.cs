/*
 * Drives the player's combat. Each frame it reads the HUD attack flag, enforces a per-mode
 * cooldown and either starts a melee attack or fires the current weapon. Shots are raycast toward
 * the locked target or the IK look point, and each hit is routed by tag to enemy health, civilians
 * (which fails the level), explosive ramps or vehicles. Slot 0 of weaponsList is the unarmed slot,
 * and slots 1 to 3 pick the assault gun, shotgun and gatling gun values for ammunition, sound,
 * muzzle effect and damage. Cycling weapons toggles weapon objects, HUD buttons, IK and camera
 * mode, and static fields share the target lock with other code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WeaponEntity
{
    public GameObject WeaponObject;
    public WeaponType type;
    public CombatMode Mode;
    public WeaponShootMode WeaponAttackType;
}

public class PlayerFightHandler : MonoBehaviour
{
    private Animator m_Anim;
    private IKControl iK;
    [Header("Transforms")]
    public Transform rightHand;
    public Transform leftHand;
    public Transform rightFoot;
    public Transform leftFoot;
    /// <summary>
    /// Rebuilt by WeaponsInit, so any Inspector values are replaced, and entry 0 always stays null.
    /// </summary>
    public Transform[] weaponsMuzzlePoints; 
    
    [Header("ParticleSystem")]
    public ParticleSystem shotGunMuzzle;
    public ParticleSystem assaultGunMuzzle;
    public ParticleSystem gatlingGunMuzzle;
    [Header("GameObjects")]
    public static GameObject targetedObject;
    
    public GameObject[] attackEffect;
    public GameObject bloodEffect;
    public GameObject bulletHitEffect;
    public GameObject powerPunchEffect;
    public GameObject bulletTrail;
    public Transform BulletPosition;
    public static bool lockTarget;

    [Header("Weapons Handler")]
    public WeaponEntity[] weaponsList;
    public int currentWeapon;
    /// <summary>
    /// Last valid index into weaponsList, set by WeaponsInit to Length - 1; for example, four slots
    /// give 3.
    /// </summary>
    int maxWeapons;
    [Header("Bool")]
    public bool canAttack = true;
    [Header("Int")]
    public int meleeDamage = 10;
    public int shotGunDamage = 10;
    public int assaultGunDamage = 10;
    public int gatlingGunDamage = 10;
    public int meleeForce = 200;
    public int shotGunForce = 200;
    public int assaultGunForce = 100;
    public int gatlingGunForce = 150;
    
    /// <summary>
    /// Ammunition counters checked by Get_CurrentWeaponBulletsStatus for slots 1 to 3.
    /// </summary>
    public int shotGunBullets = 10;
    public int assaultGunBullets = 10;
    public int gatlingGunBullets = 10;

    /// <summary>
    /// time counts seconds since the last attack and attackDelay is the cooldown it must exceed;
    /// both start at 0, so the first attack fires on the first frame with time above 0.
    /// </summary>
    float time;
    float attackDelay;
    [Header("Float")]
    public static float clossestEnemyDist = 100f;
    /// <summary>
    /// Animator blend value that GetRandomAttackType steps through 0, 2, 4, 6 and 8.
    /// </summary>
    float _AttackMode;

    public Transform fireRaycastStartPoint;
    // Use this for initialization
    void Start()
    {
        m_Anim = GetComponent<Animator>();
        iK = GetComponent<IKControl>();
        canAttack = true;
        // WeaponsInit needs weaponsList populated; it hides every weapon object and resets the
        // slot to 0.
        WeaponsInit();
        lockTarget = false;
        targetedObject = null;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer stops growing once it passes the cooldown, so it stays small during idle
        // periods.
        if (time <= attackDelay)
        {
            time += Time.deltaTime;
        }
        if (HUDMenuEventListner.isAttack)
        {
            if (CurrentWeapon.Mode == CombatMode.MeleeFight)
            {

                if (time > attackDelay)
                {
                    canAttack = false;
                    Attack();
                    // Melee uses a 1 second cooldown, so holding attack gives at most about one
                    // swing per second.
                    attackDelay = 1;
                    time = 0;
                }

            }
            else
            {
                if (CurrentWeapon.Mode == CombatMode.GunFight)
                {
                    if (CurrentWeapon.WeaponAttackType == WeaponShootMode.Automatic)
                    {

                        if (time > attackDelay)
                        {
                            canAttack = false;
                            // Automatic weapons raycast directly with a 0.1 second cooldown, about
                            // ten shots a second while held.
                            FireAutomaticWeapons();
                            attackDelay = 0.1f;
                            time = 0;
                        }
                    }
                    else if (CurrentWeapon.WeaponAttackType == WeaponShootMode.Burst_Shot)
                    {
                        if (time > attackDelay)
                        {
                            canAttack = false;
                            // Fire does no raycast itself; it only sets the gun-fight flag and the
                            // Attack trigger, here at most once every 0.5 seconds.
                            Fire();
                            attackDelay = 0.5f;
                            time = 0;
                        }

                    }
                    else if (currentWeapon == 3)
                    {
                        if(time > attackDelay)
                        {
                            canAttack = false;
                            Fire();
                            attackDelay = 0.1f;
                            time = 0;
                        }
                    }
                    else
                    {
                        // Any other gun mode calls Fire on every frame the button is held, with no
                        // cooldown; resetting time keeps the timer at 0.
                        Fire();
                        time = 0;
                    }
                }

            }
        }
        // The target's distance is tracked only while the HUD target icon is shown. Otherwise the
        // lock and distance reset but targetedObject itself is kept.
        if (targetedObject)
        {
            if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.activeSelf)
            {
                UpdateTargetDistance();

            }
            else
            {
                clossestEnemyDist = 100;
                lockTarget = false;

            }
        }

    }
    #region Current Weapon
    /// <summary>
    /// Indexes weaponsList directly, so currentWeapon must stay within 0 to maxWeapons.
    /// </summary>
    public WeaponEntity CurrentWeapon
    {
        get
        {
            return weaponsList[currentWeapon];
        }
    }
    #endregion
    #region Animation
    void UpdateAnimator(bool attack)
    {
        // Fetches the Animator if it is not yet cached, for calls that arrive before Start.
        if(m_Anim == null)
        {
            m_Anim = GetComponent<Animator>();
        }

        if (attack)
        {
            m_Anim.SetTrigger("Attack");
        }
    }
    #endregion
    #region Melee Fight
    void Attack()
    {
        // The lock set here is released by Update once the HUD target icon is hidden.
        if (targetedObject)
        {
            lockTarget = true;
        }
        ThreatenEnemybyMelee();
        HandleisMeleeFight(true);
        UpdateAnimator(true);
        
    }
    #endregion
    #region Shooting
    void Fire()
    {

        HandleisGunFight(true);
        UpdateAnimator(true);

    }
    void FireAutomaticWeapons()
    {
        FireWeapon();
    }
    /// <summary>
    /// Returns the unnormalised vector from the raycast start to the IK look object, so its length
    /// is the distance between them.
    /// </summary>
    public Vector3 AimDirection()
    {
        Vector3 rayOrigin = fireRaycastStartPoint.position;
        Vector3 FirePointVector = iK.lookObj.position;
        Vector3 AimVector = FirePointVector - rayOrigin;
        return AimVector;
        
    }

    void FireWeapon()
    {
        
        // Slot 0 and any slot with zero ammunition report no bullets, so only the out-of-bullets
        // sound plays and nothing is fired.
        if (!Get_CurrentWeaponBulletsStatus())
        {
            SingeltonBase<SoundManager>.Instance.OutOfBullets();
            return;
        }

        // The sound and the pedestrian alarm happen before the raycast, so they occur even when
        // nothing is hit.
        PlayCurrentWeaponSound();
        ThreatenSurroundingPeople();

        if (currentWeapon == 1)
        {
            assaultGunMuzzle.Stop();
            assaultGunMuzzle.Play();
        }
        else if (currentWeapon == 2)
        {
            shotGunMuzzle.Stop();
            shotGunMuzzle.Play();
        }
        else if (currentWeapon == 3)
        {
            gatlingGunMuzzle.Stop();
            gatlingGunMuzzle.Play();
            // Within this method only the gatling counter is decremented.
            gatlingGunBullets--;
        }
        RaycastHit hit;

        
        Vector3 rayOrigin = fireRaycastStartPoint.position;
        Vector3 FirePointVector = iK.lookObj.position;
        Vector3 AimVector = FirePointVector - rayOrigin;
        // With a target, the ray aims 1 unit above the target's pivot instead of at the IK look
        // point; either ray reaches at most 50 units.
        if (targetedObject)
        {
            Vector3 TargetObject = targetedObject.transform.position + Vector3.up;
            AimVector = TargetObject - rayOrigin;
            if (Physics.Raycast(fireRaycastStartPoint.position, AimVector, out hit, 50f))
            {

                Debug.DrawRay(fireRaycastStartPoint.position, AimVector * 50, Color.green);
                // A collider named PointAttack is notified separately from the tag checks below,
                // so the same hit can also match one of them.
                if (hit.collider.gameObject.name == "PointAttack")
                {
                    hit.collider.gameObject.GetComponent<CheckPoint>().MakeAttack();
                }
                if (hit.collider.CompareTag("Enemy") || hit.collider.CompareTag("Gangster"))
                {
                    // Slot index picks the damage and force: 0 melee, 1 assault, 2 shotgun, 3
                    // gatling. A tagged collider without HealthEnemy takes no damage but still
                    // gets the impact effect.
                    switch (currentWeapon)
                    {
                        case 0:
                            if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                            {
                                hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, meleeDamage, meleeForce, false);
                            }
                            break;
                        case 1:
                            if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                            {
                                hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, assaultGunDamage, assaultGunForce, false);
                            }
                            break;
                        case 2:
                            if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                            {
                                hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, shotGunDamage, shotGunForce, false);
                            }
                            break;
                        case 3:
                            if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                            {
                                hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, gatlingGunDamage, gatlingGunForce, false);
                            }
                            break;
                    }
                    Instantiate(bulletHitEffect, hit.point, Quaternion.identity);

                }
                else if (hit.collider.CompareTag("Civil"))
                {
                    Instantiate(bulletHitEffect, hit.point, Quaternion.identity);
                    hit.transform.gameObject.GetComponent<Animator>().SetTrigger("Die");
                    SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
                }
                else if (hit.collider.CompareTag("ExplosiveRamp"))
                {
                    // Explosive ramps are found on the collider's parent, and no impact effect is
                    // spawned for them.
                    hit.collider.gameObject.GetComponentInParent<ExplosiveRamp>().TNT_Explosion();
                }
                else if (hit.collider.CompareTag("Vehicle"))
                {
                    // Slots 0 and 1 deal assaultGunDamage to vehicles, while slots 2 and 3 deal a
                    // flat 100.
                    if (currentWeapon < 2)
                    {
                        hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(assaultGunDamage);
                    }
                    else
                    {
                        hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(100f);
                    }
                }
                else
                {
                    Instantiate(bulletHitEffect, hit.point, Quaternion.identity);
                }

            }

        }
        else if (Physics.Raycast(fireRaycastStartPoint.position, AimVector, out hit, 50f))
        {

            Debug.DrawRay(fireRaycastStartPoint.position, AimVector * 50, Color.green);
            if (hit.collider.gameObject.name == "PointAttack")
            {
                hit.collider.gameObject.GetComponent<CheckPoint>().MakeAttack();
            }
            if (hit.collider.CompareTag("Enemy") || hit.collider.CompareTag("Gangster"))
            {               
                switch (currentWeapon)
                {
                    case 0:
                        if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                        {
                            hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, meleeDamage, meleeForce, false);
                        }
                        break;
                    case 1:
                        if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                        {
                            hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, assaultGunDamage, assaultGunForce, false);
                        }
                        break;
                    case 2:
                        if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                        {
                            hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, shotGunDamage, shotGunForce, false);
                        }
                        break;
                    case 3:
                        if (hit.collider.gameObject.GetComponent<HealthEnemy>())
                        {
                            hit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(this.gameObject, gatlingGunDamage, gatlingGunForce, false);
                        }
                        break;
                }
                Instantiate(bulletHitEffect, hit.point, Quaternion.identity);

            }
            else if (hit.collider.CompareTag("Civil"))
            {
                Instantiate(bulletHitEffect, hit.point, Quaternion.identity);
                hit.transform.gameObject.GetComponent<Animator>().SetTrigger("Die");
                SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
            }
            else if (hit.collider.CompareTag("ExplosiveRamp"))
            {
                hit.collider.gameObject.GetComponentInParent<ExplosiveRamp>().TNT_Explosion();
            }
            else if (hit.collider.CompareTag("Vehicle"))
            {
                if (currentWeapon < 2)
                {
                    hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(assaultGunDamage);
                }
                else
                {
                    hit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(100f);
                }
            }
            else
            {
                Instantiate(bulletHitEffect, hit.point, Quaternion.identity);
            }
         
        }
        else
        {

        }
    }
    #endregion

    #region Melle Damage
    /// <summary>
    /// Casts a 1 unit ray forward from 1.5 units above the player. Passing 0 means use meleeDamage,
    /// any other value overrides the damage, and the force is always meleeForce. Vehicles take a
    /// flat 100.
    /// </summary>
    public void MeleeDamageEnemy(int damage)
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Ray ray = new Ray(transform.position + new Vector3(0, 1.5f, 0), forward);

        RaycastHit rayhit;
        if (Physics.Raycast(ray, out rayhit, 1f))
        {

            if (rayhit.collider.CompareTag("Enemy") || rayhit.collider.CompareTag("Gangster"))
            {
                // For example, MeleeDamageEnemy(0) deals meleeDamage (10 by default), while
                // MeleeDamageEnemy(25) deals 25.
                if (damage == 0)
                {
                    rayhit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(gameObject, meleeDamage, meleeForce, false);
                }
                else
                {
                    rayhit.collider.gameObject.GetComponent<HealthEnemy>().ApplyDamage(gameObject, damage, meleeForce, false);
                }
                InstantiateAttackEffect(rayhit.point);
                SingeltonBase<SoundManager>.Instance.MeleeAttack();
            }
            else if (rayhit.collider.CompareTag("Vehicle"))
            {
                rayhit.collider.GetComponentInParent<VehicleHealth>().ApplyDamage(100f);
            }

        }
    }

    public void GetRandomAttackType()
    {
        // The integer Range excludes 9, so 0 to 4 (five of nine outcomes) add 2 and 5 to 8 add 4.
        // Sums above 8 wrap to 0, so 6 + 4 = 10 gives 0.
        int val = Random.Range(0, 9);
        if (val < 5)
            _AttackMode += 2;
        else
            _AttackMode += 4;
        if (_AttackMode > 8)
        {
            _AttackMode = 0;
        }
        m_Anim.SetFloat("AttackMode", _AttackMode);
    }
    #endregion

    #region Animation Int
    /// <summary>
    /// Setting either fight flag true clears the other one. The mutual calls end because the nested
    /// call passes false.
    /// </summary>
    public void HandleisMeleeFight(bool val)
    {
        m_Anim.SetBool("isMeleeFight", val);
        if (val)
        {
            HandleisGunFight(false);
        }
    }
    public void HandleisGunFight(bool val)
    {
        m_Anim.SetBool("isGunFight", val);
        if (val)
        {
            HandleisMeleeFight(false);
        }
    }
    #endregion

    #region Threaten Enemy

    public void ThreatenEnemybyMelee()
    {

        // Only a target closer than 10 units that has a HealthEnemy is alerted.
        if (targetedObject && Vector3.Distance(gameObject.transform.position, targetedObject.transform.position) < 10 && targetedObject.GetComponent<HealthEnemy>())
        {
            targetedObject.GetComponent<HealthEnemy>().Threatened_Status(true);
        }
    }
    public void ThreatenEnemybyGun()
    {
        
    }
    public void ThreatenSurroundingPeople()
    {
        // Checks colliders on the Enemy layer within 30 units, but alerts only those tagged
        // Pedistrian whose HealthEnemy has not been attacked yet.
        Collider[] surroundedPeds = Physics.OverlapSphere(transform.position, 30, LayerMask.GetMask("Enemy"));
        for (int i = 0; i < surroundedPeds.Length; i++)
        {
            if (surroundedPeds[i].gameObject.CompareTag("Pedistrian"))
            {
                HealthEnemy enemy = surroundedPeds[i].gameObject.GetComponent<HealthEnemy>();

                if (!enemy.attacked)
                {
                    surroundedPeds[i].gameObject.GetComponent<HealthEnemy>().Threatened_Status(true);
                }
            }
        }
    }
    #endregion
    void InstantiateAttackEffect(Vector3 pos)
    {
        // Nothing spawns when no effects are assigned. Otherwise one is chosen uniformly, since
        // the integer Range excludes the array length.
        if (attackEffect == null || attackEffect.Length == 0)
        {
            return;
        }
        Instantiate(attackEffect[Random.Range(0, attackEffect.Length)], pos, Quaternion.identity);
    }
    public void CanAttack()
    {
        canAttack = true;
    }
    /// <summary>
    /// Coroutine that restores canAttack after t seconds of game time.
    /// </summary>
    IEnumerator CanAttack_Delay(float t)
    {
        yield return new WaitForSeconds(t);
        canAttack = true;
    }
    #region Target
    void UpdateTargetDistance()
    {
        clossestEnemyDist = Vector3.Distance(transform.position, targetedObject.transform.position);

    }
    #endregion
    #region Weapons
    
    void WeaponsInit()
    {
        // The muzzle array is resized to match the slot count, so index i lines up with
        // weaponsList[i].
        maxWeapons = weaponsList.Length - 1;
        weaponsMuzzlePoints = new Transform[maxWeapons+1];
        for (int i = 0; i < weaponsList.Length; i++)
        {
            // Every weapon object starts hidden. Slots above 0 take the first child of their
            // object as the muzzle point.
            if (weaponsList[i].WeaponObject)
            {
                 
                weaponsList[i].WeaponObject.SetActive(false);
                if(i > 0)
                {
                    weaponsMuzzlePoints[i] = weaponsList[i].WeaponObject.transform.GetChild(0).gameObject.transform; 
                }

            }
        }
        SelectFirstWeapon();
    }
    void SelectFirstWeapon()
    {
        // Hides the current weapon object before switching to slot 0; slot 0's own object is not
        // shown.
        if (weaponsList[currentWeapon].WeaponObject)
        {
            weaponsList[currentWeapon].WeaponObject.SetActive(false);
        }

        currentWeapon = 0;
        WeaponAnimHandler();
    }
    public void ResetSelectedWeapon()
    {
        SelectFirstWeapon();
    }
    public void SelectNextWeapon()
    {
        if (weaponsList[currentWeapon].WeaponObject)
        {
            weaponsList[currentWeapon].WeaponObject.SetActive(false);
        }

        // Wrapping past the last slot returns to unarmed: grapple button on, IK weapon pose off
        // and shooting camera off.
        if (currentWeapon + 1 > maxWeapons)
        {
            currentWeapon = 0;
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.GrappleBtn_Status(true);
            iK.hasWeapon = false;
            SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().ShootingCamera_Status(false);
        }
        else
        { 
            // Advances one slot at a time and shows the first slot that has ammunition. If the
            // last slot is reached without any, it falls back to 0. For example, from 0 with the
            // assault gun empty and the shotgun loaded, slot 1 is skipped and 2 is shown; from 2
            // with the gatling empty, it ends at 0.
            while(currentWeapon <= maxWeapons)
            {
                currentWeapon +=  1;
                if (Get_CurrentWeaponBulletsStatus())
                {
                    weaponsList[currentWeapon].WeaponObject.SetActive(true);
                    break;
                }
                else
                {
                    if (currentWeapon + 1 > maxWeapons)
                    {
                        currentWeapon = 0;
                        break;
                    }
                }

            }
            // The HUD grapple button, IK pose and camera follow whether the search ended on a
            // weapon or on slot 0.
            if(currentWeapon > 0)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.GrappleBtn_Status(false);
                iK.hasWeapon = true;
            }
            else
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.GrappleBtn_Status(true);
                iK.hasWeapon = false;
                SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().ShootingCamera_Status(false);
            }
        }
        // Slot 0 shows the hand attack button. Any gun slot enters gun-fight mode, which also
        // clears the melee flag.
        if(currentWeapon == 0)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.HandAttackButtonStatus(true);
            HandleisGunFight(false);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.HandAttackButtonStatus(false);

            HandleisGunFight(true);

        }
        
        WeaponAnimHandler();
    }
    /// <summary>
    /// Moves the slot index to 0 and refreshes the animator flags.
    /// </summary>
    public void DisableWeapon()
    {
        currentWeapon = 0;
        WeaponAnimHandler();

    }
    /// <summary>
    /// Steps back with wraparound from 0 to maxWeapons without checking ammunition. Unlike
    /// SelectNextWeapon, it leaves the HUD, IK and camera unchanged.
    /// </summary>
    public void SelectPreviousWeapon()
    {
        weaponsList[currentWeapon].WeaponObject.SetActive(false);

        if (currentWeapon - 1 < 0)
        {
            currentWeapon = maxWeapons;
        }
        else
        {
            currentWeapon -= 1;
        }
        weaponsList[currentWeapon].WeaponObject.SetActive(true);
        WeaponAnimHandler();
    }

    /// <summary>
    /// Gun slots set isWeapon, and set IsRifle only for double-handed weapons. Other slots clear
    /// the gun-fight flag and isWeapon.
    /// </summary>
    void WeaponAnimHandler()
    {
        if (weaponsList[currentWeapon].Mode == CombatMode.GunFight)
        {
            m_Anim.SetBool("IsRifle", weaponsList[currentWeapon].type == WeaponType.DoubleHanded);
            m_Anim.SetBool("isWeapon", true);
        }
        else
        {
            HandleisGunFight(false);
            m_Anim.SetBool("isWeapon", false);
        }

    }

    /// <summary>
    /// Only slots 1 to 3 have ammunition counters; every other index reports false.
    /// </summary>
    bool Get_CurrentWeaponBulletsStatus()
    {
        switch (currentWeapon)
        {
            case 1:
                if(assaultGunBullets > 0)
                {
                    return true;
                }
                return false;
            case 2:
                if (shotGunBullets > 0)
                {
                    return true;
                }
                return false;
            case 3:
                if (gatlingGunBullets > 0)
                {
                    return true;
                }
                return false;
            default:
                return false;
        }
    }
    #endregion
    #region  Meleeattack

    /// <summary>
    /// Shows the effect for 2 seconds. Invoke finds DisablePowerPunchEffect by its string name, so
    /// renaming that method would stop the effect from being hidden.
    /// </summary>
    public void EnablePowerPunchEffect()
    {
        powerPunchEffect.SetActive(true);
        Invoke("DisablePowerPunchEffect", 2f);
    }
    public void DisablePowerPunchEffect()
    {
        powerPunchEffect.SetActive(false);
    }

    #endregion


    /// <summary>
    /// Only slots 1 and 2 have a fire sound here; other slots play nothing.
    /// </summary>
    public void PlayCurrentWeaponSound()
    {
        switch (currentWeapon)
        {
            case 1:            
                SingeltonBase<SoundManager>.Instance.AssaultGunFire();
                break;
            case 2:              
                SingeltonBase<SoundManager>.Instance.ShotGunFire2();
                break;
           
        }
        
    }

}
