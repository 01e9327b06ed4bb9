/*
 * Tracks health for gangsters, pedestrians and robots. Three damage entry points lower health, and
 * only the killing hit on a living target does the death work: it counts the kill, plays a sound,
 * clears the HUD target icon and starts a Dead coroutine. Dead hides the body, spawns a ragdoll
 * and waits 1.5 s. It then destroys the object or resets it through DeathHandling, so the object
 * can be reused. isPedestrian is set from the tag in Start and picks between the pedestrian and
 * gangster sibling components. Underbosses also retreat to waypoints in Update as health crosses
 * thresholds.
 */
using System.Collections;
using BehaviorDesigner.Runtime;
using UnityEngine;

public class HealthEnemy : MonoBehaviour
{
	public Vector3 targetVar;

	public bool isUnderboss;

	public Transform[] targets;

	private NavMeshAgent agent;

	public bool isWounded;

	public GameObject[] fellows;

	public bool isAlive = true;

	/// <summary>
	/// Set from health in Start and restored in DeathHandling and Reset_AnimatorValue, so a reused
	/// object comes back with its starting health.
	/// </summary>
	private int totalhealth = 100;

	public int health = 100;

	private Animator m_Animator;

	public BehaviorTree pedestrianBehavior;

	public NavMeshAgent mAgent;

	public bool attacked;

	public bool neverDie;

	/// <summary>
	/// Set only in Start from the "Pedistrian" tag; every later pedestrian/gangster branch reads
	/// it.
	/// </summary>
	private bool isPedestrian;

	public bool isRobot;

	public GameObject ragdoll;

	public GameObject mesh;

	public Transform robotDriver;

	public bool targetAttackerOnDamage;

	public bool destroyOnDeath;

	[Header("Set True If you want Next Checkpoint to enable on its kill")]
	public bool HasCheckpoint;

	public float WaitBeforeWayPointShowing;

	public GameObject NextCP;

	/// <summary>
	/// Counts down from 6 as the underboss retreat stages fire in Update; each stage needs an exact
	/// value.
	/// </summary>
	public int underbossPoint = 6;

	private void Start()
	{
		if (isUnderboss)
		{
			agent = GetComponent<NavMeshAgent>();
		}
		// The named level-1 gangster runs its behavior tree for 0.05 s and then stops. The Invoke
		// string must match turnOffBT.
		if (UserPrefs.currentLevel == 1 && base.name == "level1Gangster")
		{
			GetComponent<BehaviorTree>().enabled = true;
			Invoke("turnOffBT", 0.05f);
		}
		if (CompareTag("Pedistrian"))
		{
			isPedestrian = true;
		}
		m_Animator = GetComponent<Animator>();
		pedestrianBehavior = GetComponent<BehaviorTree>();
		mAgent = GetComponent<NavMeshAgent>();
		totalhealth = health;
	}

	private void turnOffBT()
	{
		GetComponent<BehaviorTree>().enabled = false;
	}

	/// <summary>
	/// Passing false clears attacked but leaves the agent's speed at whatever it was.
	/// </summary>
	public void Threatened_Status(bool val)
	{
		attacked = val;
		if (isPedestrian)
		{
			pedestrianBehavior.SetVariableValue("IsEmergency", val);
		}
		if (mAgent && val)
		{
			mAgent.speed = 0f;
		}
	}

	public void ApplyDamage(int damage)
	{
		Debug.LogError("WRONG ONE");
		if (neverDie)
		{
			// With neverDie, damage is 0 and health - 0 > 0 whenever health > 0. The target is
			// still marked threatened and hit, but it never dies.
			damage = 0;
		}
		Threatened_Status(true);
		// Hits after death are ignored. The kill branch also needs isAlive, so death bookkeeping
		// runs once. Health 30, damage 30: 30-30=0 is not > 0, so it kills; damage 10 leaves 20
		// and sets IsHit.
		if (health > 0)
		{
			if (health - damage > 0)
			{
				health -= damage;
				pedestrianBehavior.SetVariableValue("IsHit", true);
			}
			else if (isAlive)
			{
				DeadCountHandling();
				isAlive = false;
				if (isPedestrian)
				{
					if (GetComponent<PedistrianScript>().isLady)
					{
						SingeltonBase<SoundManager>.Instance.LadyShouting();
					}
					else
					{
						SingeltonBase<SoundManager>.Instance.ManShouting();
					}
				}
				else
				{
					SingeltonBase<SoundManager>.Instance.ManShouting();
				}
				health = 0;
				SingeltonBase<SoundManager>.Instance.Injured();
				health = 0;
				if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent != null && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent.gameObject == PlayerFightHandler.targetedObject)
				{
					SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
				}
				// The capsule collider is switched on and the agent off before the death coroutine
				// starts.
				GetComponent<CapsuleCollider>().enabled = true;
				GetComponent<NavMeshAgent>().enabled = false;
				StartCoroutine(Dead(true));
			}
			m_Animator.SetInteger("Health", health);
			m_Animator.SetTrigger("GetDamage");
		}
	}

	public void ApplyDamage(GameObject attacker, int damage, int force, bool IsGrappleKill = false)
	{
		if (neverDie)
		{
			damage = 0;
		}
		Threatened_Status(true);
		// A gangster or robot with targetAttackerOnDamage wakes its own tree and each fellow's,
		// and aims them all at the attacker. Every fellow needs BehaviorTree and GangsterScript.
		if (!isPedestrian && targetAttackerOnDamage)
		{
			GetComponent<BehaviorTree>().enabled = true;
			for (int i = 0; i < fellows.Length; i++)
			{
				fellows[i].GetComponent<BehaviorTree>().enabled = true;
				fellows[i].GetComponent<GangsterScript>().SetNewtarget(attacker);
			}
			if (isRobot)
			{
				GetComponent<RobotScript>().SetNewtarget(attacker);
			}
			else
			{
				GetComponent<GangsterScript>().SetNewtarget(attacker);
			}
		}
		if (health > 0)
		{
			if (health - damage > 0)
			{
				health -= damage;
				pedestrianBehavior.SetVariableValue("IsHit", true);
			}
			else if (isAlive)
			{
				// attacker is dereferenced on the killing hit, so it must not be null.
				if (attacker.CompareTag("Player"))
				{
					SingeltonBase<SoundManager>.Instance.Oops_Robot();
				}
				DeadCountHandling();
				isAlive = false;
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
				if (isPedestrian)
				{
					Debug.LogError(123123);
					if (GetComponent<PedistrianScript>().isLady)
					{
						SingeltonBase<SoundManager>.Instance.LadyShouting();
					}
					else
					{
						SingeltonBase<SoundManager>.Instance.ManShouting();
					}
				}
				else
				{
					SingeltonBase<SoundManager>.Instance.ManShouting();
				}
				health = 0;
				// A pedestrian killed by a Gangster shows the score and the civilian-death
				// message. One killed by the Player shows only the message. Every other case shows
				// the score.
				if (isPedestrian && attacker.CompareTag("Gangster"))
				{
					GetComponent<ScoreManager>().ShowScore();
					SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Handle_CivilianDeathMsg(true);
				}
				else if (isPedestrian && attacker.CompareTag("Player"))
				{
					SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Handle_CivilianDeathMsg(true);
				}
				else
				{
					GetComponent<ScoreManager>().ShowScore();
				}
				// In tutorial levels outside a cutscene, each gangster kill lowers KillAmount.
				// Starting from 2: one kill leaves 1 and hides the HUD; the next leaves 0 and also
				// hides the message box.
				if (UserPrefs.currentLevel <= CentralVariables.TutorialsLevels && base.gameObject.tag == "Gangster" && !SingeltonBase<GameManager>.Instance.gameplayScript.isCutScene)
				{
					SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.KillAmount--;
					if (SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.KillAmount == 1)
					{
						SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HideHUD();
					}
					if (SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.KillAmount <= 0)
					{
						SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HideHUD();
						SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HideTutorialMessageBox();
					}
				}
				// Robots pass ragdoll false because their Dead path uses RobotDestruction instead.
				if (!isRobot)
				{
					StartCoroutine(Dead(attacker.transform, force, true, IsGrappleKill));
				}
				else
				{
					StartCoroutine(Dead(attacker.transform, force, false));
				}
			}
			m_Animator.SetInteger("Health", health);
			// Checking the trigger first avoids setting it again while a GetDamage is still
			// pending.
			if (!m_Animator.GetBool("GetDamage"))
			{
				m_Animator.SetTrigger("GetDamage");
			}
		}
	}

	public void ApplyCarDamage(GameObject attackingCar, int damage)
	{
		if (neverDie)
		{
			damage = 0;
		}
		if (health <= 0)
		{
			return;
		}
		// Unlike the other damage paths, a car hit counts the death here before checking isAlive
		// and ignores the damage amount: any hit on a living target kills it, unless neverDie has
		// zeroed the damage.
		if (damage > 0)
		{
			DeadCountHandling();
		}
		if (isAlive && damage > 0)
		{
			if (isPedestrian && GetComponent<PedistrianScript>().isLady)
			{
				SingeltonBase<SoundManager>.Instance.LadyHurt();
			}
			else
			{
				SingeltonBase<SoundManager>.Instance.ManHurt();
			}
			isAlive = false;
			DisableEnemy();
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
			health = 0;
			if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent != null && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent.gameObject == PlayerFightHandler.targetedObject)
			{
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
			}
			// The score appears only when the hitting car is the player's own vehicle.
			if (attackingCar == SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle)
			{
				GetComponent<ScoreManager>().ShowScore();
			}
			GetComponent<CapsuleCollider>().enabled = true;
			GetComponent<NavMeshAgent>().enabled = false;
			StartCoroutine(Dead(true));
		}
		m_Animator.SetInteger("Health", health);
		if (!m_Animator.GetBool("GetDamage"))
		{
			m_Animator.SetTrigger("GetDamage");
		}
	}

	public void DeadwithDelay(bool ragdoll)
	{
		StartCoroutine(Dead(ragdoll));
	}

	/// <summary>
	/// Hides the enemy and optionally spawns a ragdoll at once. After 1.5 s it destroys the object
	/// or resets it, depending on destroyOnDeath.
	/// </summary>
	private IEnumerator Dead(bool ragdoll)
	{
		if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent != null && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent.gameObject == PlayerFightHandler.targetedObject)
		{
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
		}
		if (!isPedestrian)
		{
			// The live-gangster count drops on each run of this coroutine for a non-pedestrian.
			NewGangsterHandler.gangsterSpawned--;
			GetComponent<GangsterScript>().HandleExclamationMark(false);
		}
		DisableEnemy();
		if (ragdoll)
		{
			InstantiateRagdoll();
		}
		yield return new WaitForSeconds(1.5f);
		if (destroyOnDeath)
		{
			Object.Destroy(base.gameObject);
		}
		else
		{
			DeathHandling();
		}
	}

	/// <summary>
	/// For a robot, RobotDestruction schedules Destroy in 3 s. After the wait nothing more runs, so
	/// destroyOnDeath has no effect on robots.
	/// </summary>
	private IEnumerator Dead(Transform attacker, int force, bool ragdoll, bool GrappleKill = false)
	{
		if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent != null && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.targetIcon.transform.parent.gameObject == PlayerFightHandler.targetedObject)
		{
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
		}
		if (isRobot)
		{
			RobotDestruction(attacker, force);
		}
		else
		{
			if (!isPedestrian)
			{
				NewGangsterHandler.gangsterSpawned--;
				GetComponent<GangsterScript>().HandleExclamationMark(false);
			}
			if (!isRobot)
			{
				DisableEnemy();
			}
			if (ragdoll)
			{
				InstantiateRagdoll(attacker, force, GrappleKill);
			}
		}
		yield return new WaitForSeconds(1.5f);
		if (!isRobot)
		{
			if (destroyOnDeath)
			{
				Object.Destroy(base.gameObject);
			}
			else
			{
				DeathHandling();
			}
		}
	}

	/// <summary>
	/// Resets the object for reuse. It restores animator values and health, and disables the AI,
	/// fight handler and colliders. Hidebody then resets a pedestrian or deactivates a gangster.
	/// </summary>
	public void DeathHandling()
	{
		Reset_AnimatorValue();
		if (isPedestrian)
		{
			GetComponent<PedistrianScript>().enabled = false;
			GetComponent<EnemyFightHandler>().enabled = false;
		}
		else
		{
			GetComponent<GangsterScript>().enabled = false;
			GetComponent<GangsterFightHandler>().enabled = false;
			// canAttack is set true so a reused gangster can attack again without waiting for its
			// cooldown.
			GetComponent<GangsterFightHandler>().canAttack = true;
		}
		// GetComponent<HealthEnemy>() here returns this same component.
		GetComponent<HealthEnemy>().health = totalhealth;
		GetComponent<BoxCollider>().enabled = false;
		GetComponent<BehaviorTree>().enabled = false;
		GetComponent<CapsuleCollider>().enabled = false;
		Hidebody();
	}

	public void Reset_AnimatorValue()
	{
		if (!m_Animator)
		{
			m_Animator = GetComponent<Animator>();
		}
		m_Animator.SetBool("DriveCar", false);
		m_Animator.SetBool("DriveBike", false);
		m_Animator.SetBool("isMeleeFight", false);
		m_Animator.SetBool("Scared", false);
		m_Animator.SetBool("isGunFight", false);
		m_Animator.SetBool("isPistol", false);
		m_Animator.SetBool("isRifle", false);
		m_Animator.SetInteger("Health", totalhealth);
		// A GetDamage still pending is cleared so it does not play on respawn.
		if (m_Animator.GetBool("GetDamage"))
		{
			m_Animator.ResetTrigger("GetDamage");
		}
	}

	/// <summary>
	/// Non-robots lose their box collider and mesh. A name containing "Bouncer Guard" also
	/// deactivates every child holding a mesh or skinned mesh renderer. For any non-pedestrian,
	/// including a robot, weapons are disabled through GangsterFightHandler.
	/// </summary>
	private void DisableEnemy()
	{
		if (!isRobot)
		{
			GetComponent<BoxCollider>().enabled = false;
			mesh.SetActive(false);
			if (base.gameObject.name.Contains("Bouncer Guard"))
			{
				foreach (MeshRenderer meshRenderer in GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.gameObject.SetActive(false);
				}
				foreach (SkinnedMeshRenderer skinnedMeshRenderer in GetComponentsInChildren<SkinnedMeshRenderer>())
				{
					skinnedMeshRenderer.gameObject.SetActive(false);
				}
			}
		}
		if (!isPedestrian)
		{
			GetComponent<GangsterFightHandler>().DisableWeapons();
		}
	}

	/// <summary>
	/// Re-activates only mesh; the colliders and child renderers switched off in DisableEnemy stay
	/// as they are.
	/// </summary>
	public void EnableEnemy()
	{
		mesh.SetActive(true);
	}

	private void Hidebody()
	{
		if (isPedestrian)
		{
			GetComponent<PedistrianScript>().ResetValues();
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	private void InstantiateRagdoll(bool IsGrappleKill = false)
	{
		int pushDirection = 1;
		if (IsGrappleKill)
		{
			pushDirection = -1;
		}
		if (ragdoll)
		{
			if (isWounded)
			{
				// The ragdoll template is activated before cloning so the instance starts active.
				ragdoll.SetActive(true);
				GameObject ragdollInstance = Object.Instantiate(ragdoll, base.transform.position, Quaternion.identity);
				ragdollInstance.transform.position = base.transform.position;
				ragdollInstance.SetActive(true);
				// -forward * -1 is forward, so the wounded ragdoll is pushed along the body's
				// facing with force 50.
				ragdollInstance.GetComponent<AddForce>().Initialize(-base.transform.forward * -1f, 50);
			}
			else
			{
				GameObject ragdollInstance = Object.Instantiate(ragdoll, base.transform.position, Quaternion.identity);
				// The non-wounded push is forward scaled by 1/4, with force 8.
				ragdollInstance.GetComponent<AddForce>().Initialize(-base.transform.forward * -1f / 4f, 8);
			}
		}
		else
		{
			Debug.LogError("No Ragdoll on " + base.gameObject.name);
		}
	}

	private void InstantiateRagdoll(Transform attacker, int force, bool IsGrappleKill = false)
	{
		int pushDirection = 1;
		if (IsGrappleKill)
		{
			pushDirection = -1;
		}
		if (ragdoll)
		{
			// The ragdoll faces the attacker and is pushed along its negative forward, away from
			// the attacker; a grapple kill flips pushDirection and pushes it toward the attacker.
			Quaternion rotation = Quaternion.LookRotation(attacker.position - base.transform.position);
			GameObject ragdollInstance = Object.Instantiate(ragdoll, base.transform.position, rotation);
			// Here AddForce is optional; without it, the ragdoll falls with no push.
			if (ragdollInstance.GetComponent<AddForce>())
			{
				ragdollInstance.GetComponent<AddForce>().Initialize(-ragdollInstance.transform.forward * pushDirection, force);
			}
		}
		else
		{
			Debug.LogError("No Ragdoll on " + base.gameObject.name);
		}
	}

	/// <summary>
	/// Spawns the robot's hit effect. If robotDriver is set, a ragdoll replaces the driver at the
	/// driver's position and is pushed away from the attacker. The robot is destroyed after 3 s.
	/// </summary>
	private void RobotDestruction(Transform attacker, int force)
	{
		Object.Instantiate(GetComponent<RobotFightHandler>().bulletHitEffect, base.transform.position, Quaternion.identity);
		if (robotDriver)
		{
			robotDriver.gameObject.SetActive(false);
			Quaternion rotation = Quaternion.LookRotation(attacker.position - base.transform.position);
			GameObject ragdollInstance = Object.Instantiate(ragdoll, robotDriver.position, rotation);
			ragdollInstance.GetComponent<AddForce>().Initialize(-ragdollInstance.transform.forward, force);
		}
		Object.Destroy(base.gameObject, 3f);
	}

	/// <summary>
	/// A pedestrian death only counts a civilian. A gangster death counts an enemy kill, reveals
	/// the next checkpoint if set, and notifies the gameplay script.
	/// </summary>
	private void DeadCountHandling()
	{
		if (isPedestrian)
		{
			SingeltonBase<GameManager>.Instance.gameplayScript.civiliansDied++;
			return;
		}
		SingeltonBase<GameManager>.Instance.gameplayScript.enemiesKilled++;
		if (HasCheckpoint)
		{
			StartCoroutine(ShowCheckPoint());
		}
		SingeltonBase<GameManager>.Instance.gameplayScript.killEnemy();
	}

	public IEnumerator ShowCheckPoint()
	{
		// NextCP is checked after the wait, so a missing checkpoint object is skipped.
		yield return new WaitForSeconds(WaitBeforeWayPointShowing);
		if (NextCP)
		{
			NextCP.SetActive(true);
		}
	}

	/// <summary>
	/// Invoked 1 s after a retreat stage starts; agent is set because only underbosses reach it.
	/// </summary>
	private void run()
	{
		agent.speed = 1f;
		m_Animator.SetBool("isGunFight", false);
		m_Animator.SetFloat("Forward", 3f);
	}

	/// <summary>
	/// Each stage needs health at or below its threshold and underbossPoint at an exact value. The
	/// checks run from stage 2 up to 6, and a stage lowers the counter after the lower stages have
	/// already been checked in that frame. So at most one stage fires per frame. A hit from 2000 to
	/// 1000 fires 6, 5 and 4 on three frames. targets needs at least five entries.
	/// </summary>
	private void Update()
	{
		if (!isUnderboss)
		{
			return;
		}
		if (base.gameObject.GetComponent<HealthEnemy>().health <= 600 && underbossPoint == 2)
		{
			base.gameObject.GetComponent<GangsterScript>().enabled = false;
			base.gameObject.GetComponent<GangsterFightHandler>().enabled = false;
			base.gameObject.GetComponent<BehaviorTree>().enabled = false;
			agent.SetDestination(targets[4].position);
			targetVar = agent.destination;
			Invoke("run", 1f);
			underbossPoint--;
			base.transform.LookAt(targetVar);
		}
		if (base.gameObject.GetComponent<HealthEnemy>().health <= 900 && underbossPoint == 3)
		{
			base.gameObject.GetComponent<GangsterScript>().enabled = false;
			base.gameObject.GetComponent<GangsterFightHandler>().enabled = false;
			base.gameObject.GetComponent<BehaviorTree>().enabled = false;
			agent.SetDestination(targets[3].position);
			targetVar = agent.destination;
			Invoke("run", 1f);
			underbossPoint--;
			base.transform.LookAt(targetVar);
		}
		if (base.gameObject.GetComponent<HealthEnemy>().health <= 1200 && underbossPoint == 4)
		{
			base.gameObject.GetComponent<GangsterScript>().enabled = false;
			base.gameObject.GetComponent<GangsterFightHandler>().enabled = false;
			base.gameObject.GetComponent<BehaviorTree>().enabled = false;
			agent.SetDestination(targets[2].position);
			targetVar = agent.destination;
			Invoke("run", 1f);
			underbossPoint--;
			base.transform.LookAt(targetVar);
		}
		if (base.gameObject.GetComponent<HealthEnemy>().health <= 1500 && underbossPoint == 5)
		{
			base.gameObject.GetComponent<GangsterScript>().enabled = false;
			base.gameObject.GetComponent<GangsterFightHandler>().enabled = false;
			base.gameObject.GetComponent<BehaviorTree>().enabled = false;
			agent.SetDestination(targets[1].position);
			targetVar = agent.destination;
			Invoke("run", 1f);
			underbossPoint--;
			base.transform.LookAt(targetVar);
		}
		if (base.gameObject.GetComponent<HealthEnemy>().health <= 1800 && underbossPoint == 6)
		{
			base.gameObject.GetComponent<GangsterScript>().enabled = false;
			base.gameObject.GetComponent<GangsterFightHandler>().enabled = false;
			base.gameObject.GetComponent<BehaviorTree>().enabled = false;
			agent.SetDestination(targets[0].position);
			targetVar = agent.destination;
			Invoke("run", 1f);
			underbossPoint--;
			base.transform.LookAt(targetVar);
		}
	}
}
