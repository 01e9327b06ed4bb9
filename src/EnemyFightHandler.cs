/*
 * Drives an enemy's melee attacks through Animator parameters. An attack request sets the
 * melee-fight bool and fires the Attack trigger, then a cooldown coroutine turns attacking back on
 * after attackDelay seconds. MeleeDamageEnemy raycasts forward and damages a Player it hits. The
 * melee and gun fight bools are kept mutually exclusive.
 */
using System.Collections;
using BehaviorDesigner.Runtime;
using UnityEngine;

public class EnemyFightHandler : MonoBehaviour
{
	private Animator m_Anim;

	[Header("Bool")]
	public bool canAttack = true;

	[Header("Int")]
	public int meleeDamage = 10;

	public int pistolDamage = 10;

	public int rifleDamage = 10;

	[Header("Float")]
	public float attackDelay = 2f;

	[Header("Transfrom")]
	private Transform target;

	public bool isCoward;

	public BehaviorTree pediBehavior;

	private float _AttackMode;

	private void Start()
	{
		m_Anim = GetComponent<Animator>();
		pediBehavior = GetComponent<BehaviorTree>();
	}

	private void FixedUpdate()
	{
	}

	/// <summary>
	/// A false request fires no trigger; the only thing it does is fetch the Animator if none is
	/// cached.
	/// </summary>
	private void UpdateAnimator(bool attack)
	{
		if (m_Anim == null)
		{
			m_Anim = GetComponent<Animator>();
		}
		if (attack && canAttack)
		{
			m_Anim.SetTrigger("Attack");
			// canAttack is cleared before the coroutine starts, so requests during the cooldown
			// are dropped. With attackDelay 2, a request at t=0 fires and requests until t=2 do
			// nothing.
			canAttack = false;
			StartCoroutine(EnableNextAttack());
		}
	}

	private void Attack()
	{
		HandleisMeleeFight(true);
		UpdateAnimator(true);
	}

	public void MeleeDamageEnemy()
	{
		Vector3 direction = base.transform.TransformDirection(Vector3.forward);
		RaycastHit hitInfo;
		// The ray starts 1.5 units above the pivot and reaches 2 units along forward. Only a
		// collider tagged Player takes meleeDamage, and it must carry HealthPlayer.
		if (Physics.Raycast(base.transform.position + new Vector3(0f, 1.5f, 0f), direction, out hitInfo, 2f) && hitInfo.collider.CompareTag("Player"))
		{
			hitInfo.collider.gameObject.GetComponent<HealthPlayer>().ApplyDamage(meleeDamage);
			SingeltonBase<SoundManager>.Instance.MeleeAttack();
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so roll is 0 to 8: 5 of 9 rolls add 0.2 and
	/// 4 add 0.4. For example, 0.4 + 0.4 + 0.4 gives 1.2, which resets to 0, so AttackMode stays in
	/// [0, 1).
	/// </summary>
	public void GetRandomAttackType()
	{
		int roll = Random.Range(0, 9);
		if (roll < 5)
		{
			_AttackMode += 0.2f;
		}
		else
		{
			_AttackMode += 0.4f;
		}
		if (_AttackMode >= 1f)
		{
			_AttackMode = 0f;
		}
		m_Anim.SetFloat("AttackMode", _AttackMode);
	}

	private IEnumerator EnableNextAttack()
	{
		yield return new WaitForSeconds(attackDelay);
		canAttack = true;
	}

	/// <summary>
	/// Setting one fight bool true clears the other. The nested call passes false, so it does not
	/// call back into this method.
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

	public void AttackPlayerHandler(bool val)
	{
		Debug.Log("inAttackPlayer = " + val);
		if (val)
		{
			HandleisMeleeFight(true);
			UpdateAnimator(true);
		}
		else
		{
			HandleisMeleeFight(false);
			UpdateAnimator(false);
		}
	}

	public void CanAttack()
	{
	}

	/// <summary>
	/// This only clears IsEmergency while the player is in a car; it never sets it true.
	/// </summary>
	public void TargetInCarHandling()
	{
		if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
		{
			pediBehavior.SetVariableValue("IsEmergency", false);
		}
	}
}
