using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Triggered by Explode, the explosion flag, expOnStart, or a crash car touching an Explode-tagged
/// trigger.
/// </summary>
[RequireComponent (typeof (Rigidbody))]
public class Explosion : MonoBehaviour {

	private const string exp_tag = "Explode";
	public bool exploded = false;
	public bool explosion = false;
	public float explosionForce = 0;
	public float explosionRadius = 0;
	public bool expOnStart = false;
	public bool isCrashCar = false;
	public bool isExploded = false;
	private Rigidbody rb;
	public GameObject explosionEffect;
	public float objDestroyTime = 2f;
	// Use this for initialization
	void Start () {
		if (expOnStart == true) {
			explosion = true;
		}
	}

	// Update is called once per frame
	void Update () {
		if (explosion == true) {
			Explode ();
			explosion = false;
		}
	}
	void OnTriggerEnter(Collider col){
		if (isCrashCar&&col.CompareTag(exp_tag)) {
			explosion = true;
		}
	}
	public void Explode(){
		// The exploded flag turns every later call into a no-op, including calls from
		// ExplosiveRamp.
		if (exploded == false) {
			
			SingeltonBase<SoundManager>.Instance.ExplosionSound ();
			 
			Collider[] colliders = Physics.OverlapSphere (transform.position, explosionRadius);
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
			exploded = true;
			if (!isExploded && isCrashCar) {
				GameObject effect = Instantiate (explosionEffect, transform.position, Quaternion.identity);
				effect.transform.parent = this.gameObject.transform.GetChild (0);
				// WaitForSeconds runs on scaled time, so at 0.2 the restore takes about 10 real
				// seconds. It runs on the gameplay script, since this object is destroyed at the
				// same moment.
				Time.timeScale = 0.2F;
				SingeltonBase<GameManager>.Instance.gameplayScript.StartCoroutine(RestoreTime());
				isExploded = true;
			} else {
				Instantiate (explosionEffect, transform.position, Quaternion.identity);
				isExploded = true;
			}

			foreach(Collider objCol in colliders){
				if(objCol.tag=="Gangster"||objCol.tag=="Pedistrian"){
					if (objCol.gameObject.GetComponent<HealthEnemy> ()) {
						objCol.gameObject.GetComponent<HealthEnemy> ().ApplyDamage (this.gameObject, 100, 200, false);
					}
				}else if(objCol.tag=="Vehicle"){
					if (objCol.gameObject.GetComponentInParent<VehicleHealth> () && !objCol.gameObject.GetComponentInParent<VehicleHealth> ().ApplyDamageByExplosion()) {
						continue;
					}
				} else if(objCol.tag!="Player"){
					// Only untagged-by-role objects with a Rigidbody are pushed away from the
					// blast, then removed after objDestroyTime.
					if (objCol.GetComponent<Rigidbody> ()) {
						objCol.GetComponent<Rigidbody> ().AddExplosionForce (explosionForce, transform.position, explosionRadius);
						Destroy (objCol.gameObject, objDestroyTime);
					}
				}
			}
			Destroy (this.gameObject,2f);
		}
	}
	IEnumerator RestoreTime(){
		yield return new WaitForSeconds (2f);
		Time.timeScale = 1;
	}
}
