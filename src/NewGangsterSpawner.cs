/*
 * Casts a ray straight down from this spawner and, if it hits Ground not named Roads within 235
 * units, moves the handler's next inactive gangster there. It then re-enables the gangster's
 * components, sets its target if one is assigned, and adds it to the handler's static total.
 */
using UnityEngine;

public class NewGangsterSpawner : MonoBehaviour
{
	public NewGangsterHandler gangsterHandler;
	public GameObject target;
	public GameObject gangster;
	private Vector3 fwd;
	public Ray ray;
	public RaycastHit hit;
	void Start ()
	{
		gangsterHandler = GetComponentInParent<NewGangsterHandler> ();
		// The forward direction is captured once, so GetTagHitStatus keeps using it even if the
		// spawner rotates later.
		fwd = transform.TransformDirection (Vector3.forward);

	}

	public void SpawnGangster()
	{
		ray = new Ray (transform.position + new Vector3 (0, 0, 0), Vector3.down);
		if (Physics.Raycast (ray, out hit, 235)) {
			if (hit.collider.CompareTag ("Ground") && !hit.collider.name.Equals ("Roads")) {
				PositionGangster (hit.point);
			}
		}

	}

	public void PositionGangster(Vector3 pos)
	{
		gangster = gangsterHandler.GetCurrentGangster ();
		if (gangster != null) {
			gangster.transform.position = pos;
			gangster.transform.rotation = Quaternion.identity;
			gangster.SetActive (true);
			if (target) {
				gangster.GetComponent<GangsterScript> ().SetNewtarget (target);
			}
			// Restores the collider, agent, script and alive state before the gangster is counted
			// as spawned.
			RespawnHanldling ();
			NewGangsterHandler.gangsterSpawned++;
		}

	}

	private void RespawnHanldling()
	{
		gangster.GetComponent<BoxCollider> ().enabled = true;
		gangster.GetComponent<NavMeshAgent> ().enabled = true;
		gangster.GetComponent<HealthEnemy> ().isAlive = true;
		gangster.GetComponent<GangsterScript> ().enabled = true;
		gangster.GetComponent<HealthEnemy> ().EnableEnemy ();
	}

	public bool GetTagHitStatus()
	{
		ray = new Ray (transform.position + new Vector3 (0, 0, 0), fwd);
		if (Physics.Raycast (ray, out hit, 100)) {
			if (hit.collider.tag == "Ground") {
				return true;
			}
			return false;
		}
		return false;
	}
}
