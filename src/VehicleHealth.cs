/*
 * Tracks a vehicle's health and turns damage, collisions and a countdown into its destruction,
 * which hides the object and may leave a wreck prefab in its place. Weapon hits subtract a small
 * fixed amount, and once health is negative they blow the car up, light the fire and hide it three
 * seconds later. ApplyDamage, the countdown and the collision counter go through
 * ApplyDamageByExplosion instead. For AI-tagged cars in certain levels, Update also measures the
 * distance to the player's car, shows a warning between 8 and 17 units and ends the level below 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleHealth : MonoBehaviour
{
    public GameObject warningText;

    /// <summary>
    /// Keeps the close-range analytics events from being sent again on later frames.
    /// </summary>
    private bool isLogged;

    public GameObject shootingGangster;
    public GameObject cutSceneCamera;

    public bool explodeInTime;
    public float TimeToExplode;

    public GameObject arrow;

    public GameObject boss;

    private float distance;
    public Transform followCar;
    public Transform playerCar;
    public bool follow;
    
    public ParticleSystem smoke;
    public EllipsoidParticleEmitter fire;
    private float initialSmokeEmission;

	public GameObject explosionEffect;
    public GameObject CloneCar;
    public string Objective;
    public bool isMissionCar;
    public bool IsTestScene;
    public bool canFail = true;
    public bool isdestroyable = true;
    /// <summary>
    /// Counts hits from PlayerCar- or Vehicle-tagged cars before the car explodes, so with the
    /// default of 3 the third such hit brings it to 0.
    /// </summary>
    public int collisionsAllowed = 3;

	[SerializeField]public float vehicleHealth=100f;
	/// <summary>
	/// This is subtracted on each ApplyDamagebyWeapon call, so full health of 100 takes roughly
	/// 2500 calls to go negative.
	/// </summary>
	private float healthDeductor=0.04f;


	// Use this for initialization
	void Start ()
    {
        // Level 5 replaces the inspector-assigned warning text with the HUD's one.
        if (UserPrefs.currentLevel == 5)
        {
            warningText = SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.WarningText;
        }

        isLogged = false;

        if (smoke)
        {
            initialSmokeEmission = smoke.emissionRate;
        }
	}

    void OnEnable()
    {
        // Level 2 shows the HUD distance panel whenever this car is enabled, and Update then fills
        // it.
        if (UserPrefs.currentLevel == 2)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.enableDistancePanel();
        }
    }

    /// <summary>
    /// Spawns the wreck prefab at the car's pose and hides the car. It returns false and leaves the
    /// car active when no wreck prefab is set, and callers then skip their follow-up steps.
    /// </summary>
    public bool ApplyDamageByExplosion()
    {
        if (CloneCar)
        { 
            Instantiate(CloneCar, transform.position, transform.rotation);
        }
        else
		{
		 return false;
		}
		gameObject.SetActive (false);
        return true;
    }

    public void ApplyDamageByExplosionForPlayer()
    {
        GameObject wreck = Instantiate(CloneCar, transform.position, transform.rotation);
       // The vehicle camera is moved onto the wreck before the car is hidden, so the view stays on
       // the wreck while the delayed level fail runs.
       SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.m_VehicleCameraController.target = wreck.transform;

        gameObject.SetActive(false);
        SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
    }

    public void ApplyDamagebyWeapon()
    {
        // The >= test lets health reach a negative value first, and the explosion branch then runs
        // on every call made while health stays negative.
        if (vehicleHealth >= 0)
        {
            vehicleHealth -= healthDeductor;
        }
        else
        {
            if (explosionEffect)
            {
                 Instantiate(explosionEffect, transform.position, Quaternion.identity);
            }
            GetComponent <Rigidbody>().AddForce(Vector3.up * 8000f, ForceMode.Impulse);
            GetComponent<Rigidbody>().AddForce(Vector3.right* 8000f, ForceMode.Impulse);
            if (fire)
            {
                if (!fire.gameObject.activeSelf)
                {
                    fire.gameObject.SetActive(true);
                }

                // Health is negative here, so it is below 0.1 and both emission bounds become 20.
                fire.minEmission = (vehicleHealth < 0.1f ? 20 : 0);
                fire.maxEmission = (vehicleHealth < 0.1f ? 20 : 0);
            }
            // The car is hidden and its health reset to 100 only after the coroutine's
            // three-second wait.
            StartCoroutine(AfterExplosionHandlingbyAttacker());
        }
   }



	public void ApplyDamage(float damage)
	{
		// Damage is subtracted while health is positive, and the call that finds it at or below
		// zero explodes. For example, 100 health with 60 damage per call goes to 40, then to -20,
		// and explodes on the third call.
		if(vehicleHealth > 0)
		{
			vehicleHealth -= damage;
        }
		else{
             // With no wreck prefab the car stays active and its health is not reset.
             if(!ApplyDamageByExplosion())
			   return;
            AfterExplosionHandling();
		}
	}

    void Update()
    {
        if (explodeInTime)
        {
            // The flag is cleared before exploding, so the countdown tries the explosion only
            // once, even without a wreck prefab.
            TimeToExplode -= Time.deltaTime;
            if (TimeToExplode < 0)
            {
                explodeInTime = false;
                if (!ApplyDamageByExplosion())
                    return;
            }
        }

        // Distance tracking runs only on AI-tagged cars with a player car assigned, and only in
        // the listed levels.
        if(tag == "AI" && playerCar)
        {
            if(UserPrefs.currentLevel == 2 || UserPrefs.currentLevel == 3
                || UserPrefs.currentLevel == 5 || UserPrefs.currentLevel == 6
                 || UserPrefs.currentLevel == 9 || UserPrefs.currentLevel == 15
                || UserPrefs.currentLevel == 17)
            {
                distance = Vector3.Distance(transform.position, playerCar.position);
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.updateDistanceText(distance);

                if (warningText)
                {
                    // The warning shows between 8 and 17 units, and only when a shooting gangster
                    // is set and the car can fail. Outside that band it is hidden.
                    if (distance < 17 && distance >= 8)
                    {
                        if (shootingGangster != null)
                        {
                            if (canFail)
                            {
                                warningText.SetActive(true);
                            }
                            
                        }
                    }
                    else
                    {
                        if (warningText.activeInHierarchy)
                        {
                            warningText.SetActive(false);
                        }                        
                    }
                }

                // Below 8 units, level 6 records crash reason 2 and other levels record 1. Each
                // design event is sent once because isLogged stays true afterwards.
                if (distance < 8)
                {
                    // This keeps the flag from before this frame, because the branch below sets
                    // isLogged first, so the level-15 event is also sent only once.
                    bool wasLogged = isLogged;
                    if (UserPrefs.currentLevel == 6)
                    {
                        SingeltonBase<GameManager>.Instance.gameplayScript.crashReason = 2;
                        if (!isLogged)
                        {
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:CarEscapeUnsuccessful:Level" + UserPrefs.currentLevel);
                        }
                        isLogged = true;
                    }
                    else
                    {
                        SingeltonBase<GameManager>.Instance.gameplayScript.crashReason = 1;   //TAIL CAR CRASHED
                        if (!isLogged)
                        {
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:TailUnsuccessful:Level" + UserPrefs.currentLevel);
                        }
                        isLogged = true;
                    }
                    if (shootingGangster != null)
                    {
                        if (canFail)
                        {
                            // The gangster appears after half a second, while the car's AI is
                            // disabled and its body made kinematic to hold it still for the
                            // cut-scene camera.
                            Invoke("activateShootingGangster", 0.5f);
                            gameObject.GetComponent<SmartAICar2_3>().enabled = false;
                            gameObject.GetComponent<Rigidbody>().isKinematic = true;
                            cutSceneCamera.SetActive(true);
                        }
                    }
                    // Every level except 15 fails with a delay, while level 15 turns on the
                    // cut-scene camera. These calls repeat on each frame that the distance stays
                    // below 8.
                    if(UserPrefs.currentLevel != 15)
                    {
                        SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
                    }
                    else
                    {
                        if (!wasLogged)
                        {
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:CopCaught:Level" + UserPrefs.currentLevel);
                        }
                        Debug.LogError("LEVEL SUCCESS");
                        cutSceneCamera.SetActive(true);                    
                    }

                }
            }
        }


        // Smoke switches on once health drops below 20, and only the post-explosion handlers turn
        // it off again.
        if (smoke && vehicleHealth < 20f)
        {
            if (smoke.gameObject.activeSelf == false)
            {
                smoke.gameObject.SetActive(true);
            }
        }

    }
    void FixedUpdate()
    {
     
    }


    /// <summary>
    /// Hides the car, restores health to 100 and turns smoke and fire off, so a re-enabled car
    /// starts undamaged.
    /// </summary>
    void AfterExplosionHandling()
    {
        gameObject.SetActive(false);
        vehicleHealth = 100;
        if (smoke)
            smoke.gameObject.SetActive(false);
        if (fire)
            fire.gameObject.SetActive(false);
    }

    IEnumerator AfterExplosionHandlingbyAttacker()
    {
        yield return new WaitForSeconds(3.0f);
        gameObject.SetActive(false);
        vehicleHealth = 100;
        if (smoke)
            smoke.gameObject.SetActive(false);
        if (fire)
            fire.gameObject.SetActive(false);
    }


    void OnCollisionEnter(Collision col)
    {
        if (isdestroyable)
        {
            // Only colliders tagged PlayerCar or Vehicle use up the allowance.
            if (col.collider.tag == "PlayerCar" || col.collider.tag == "Vehicle")
            {
               
                
                collisionsAllowed--;                
            }

            // The == test fires on the hit that brings the count to exactly 0. Later hits push it
            // negative and do not explode again.
            if (collisionsAllowed ==0)
            {
                if (!ApplyDamageByExplosion())
                    return;
            }
        }        
    }


    void OnTriggerEnter(Collider col)
   {
       // Entering a CheckPoint trigger only writes a log message.
       if(col.CompareTag("CheckPoint"))
        {
            Debug.LogError("EXPLODE");
        }
   }

    /// <summary>
    /// Update calls this by name through Invoke.
    /// </summary>
    void activateShootingGangster()
    {
        shootingGangster.SetActive(true);
    }

}
