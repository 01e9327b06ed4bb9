/*
 * Collects pickups this player touches. Ammo boxes add their amount to the matching gun's bullet
 * count, and health boxes heal. A taken box is hidden and comes back after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class PickupHandler : MonoBehaviour {

    void OnTriggerEnter(Collider pickup)
    {
		if (pickup.tag == "AmmoBox") {
			SingeltonBase<SoundManager>.Instance.CollectableSound ();
			AmmoPickup ammo = pickup.GetComponent<AmmoPickup> ();
			PlayerFightHandler fightHandler = GetComponent<PlayerFightHandler> ();
			switch (ammo.gun) {
			case AmmoPickup.Gun.Shotgun:
				fightHandler.shotGunBullets += ammo.ammoAmount;
				break;
			case AmmoPickup.Gun.AssultRifle:
				fightHandler.assaultGunBullets += ammo.ammoAmount;
				break;
			case AmmoPickup.Gun.Gatling:
				fightHandler.gatlingGunBullets += ammo.ammoAmount;
				break;
			case AmmoPickup.Gun.RocketLauncher:
				break;
			}
			StartCoroutine (EnableObjectAfterTime (pickup.gameObject));
		}

		else if (pickup.tag == "HealthBox") {
			int health = GetComponent<HealthPlayer> ().health;
			SingeltonBase<SoundManager>.Instance.CollectableSound ();

			// A health box is taken only while health is above zero. Healing adds 100, capped at
			// 200, so 150 becomes 200. A box that is not taken stays active.
			if (health > 0) {
				if (health + 100 > 200) {
					health = 200;
				} else {
					health += 100;
				}
				GetComponent<HealthPlayer> ().health = health;
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Set_HealthBar (GetComponent<HealthPlayer> ().health);
				StartCoroutine (EnableObjectAfterTime (pickup.gameObject));	
			}

		}
    }

    /// <summary>
    /// Hides the box at once and shows it again after 10 seconds of scaled time, so it can be
    /// collected again.
    /// </summary>
    IEnumerator EnableObjectAfterTime(GameObject obj){
        obj.SetActive(false);
        yield return new WaitForSeconds(10);
        obj.SetActive(true);
    }
}
