/*
 * Runs a timed bomb. The player's first entry into this trigger starts a bomb-timer sound, a HUD
 * countdown and a coroutine, all using bombTime. When the time is up, the coroutine spawns the
 * explosion effect, pushes bombObjectParent's rigidbody up and sideways, and hides every object in
 * bombDestroyObjects. A player still within 30 units then takes 100 damage. Otherwise the level is
 * completed if levelCompleteOnEnd is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombRunaway : MonoBehaviour
{
    public GameObject bombObjectParent;
    public GameObject[] bombDestroyObjects;
    public GameObject explosionEffect;
    public float bombTime = 10;
    public bool levelCompleteOnEnd = true;
    /// <summary>
    /// Nothing in this class clears this flag, so one component counts down and explodes once.
    /// </summary>
    private bool countdownStarted;

    void OnTriggerEnter(Collider col)
    {
        // Only the first entry starts the countdown; re-entering, or a second collider of the
        // player, starts no second one.
        if(col.CompareTag("Player") && !countdownStarted)
        {
            countdownStarted = true;
            SingeltonBase<SoundManager>.Instance.BombTimer();
            // The HUD timer and the coroutine wait both use bombTime, so the displayed countdown
            // ends when the explosion fires.
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.StartCountdownTimer(bombTime);
            StartCoroutine(ExplosionHandler());
        }
    }

    IEnumerator ExplosionHandler()
    {
        yield return new WaitForSeconds(bombTime);
        SingeltonBase<SoundManager>.Instance.ExplosionSound();
        Instantiate(explosionEffect, transform.position , Quaternion.identity);
        // Two impulses of 10000, along this object's up and right axes, throw the bomb parent
        // diagonally; the parent must carry a Rigidbody.
        bombObjectParent.GetComponent<Rigidbody>().AddForce(transform.up * 10000, ForceMode.Impulse);
        bombObjectParent.GetComponent<Rigidbody>().AddForce(transform.right * 10000, ForceMode.Impulse);
        if(bombDestroyObjects.Length > 0)
        {
            for(int i = 0; i < bombDestroyObjects.Length; i++)
            {
                bombDestroyObjects[i].SetActive(false);
            }
        }
        // Distance is measured from this trigger object, not from the bomb parent that was just
        // pushed. Example: a player 25 units away takes the damage and the level does not
        // complete; at 35 units the level completes instead.
        if(Vector3.Distance(this.gameObject.transform.position , SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform.position) < 30)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Opsive.ThirdPersonController.CharacterHealth>().Damage(100 , Vector3.one , Vector3.zero);
        }
        else
        {
            if(levelCompleteOnEnd)
            SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
        }
    }
}
