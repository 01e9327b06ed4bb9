/*
 * Starts the phone-call sequence, optionally after a delay: it plays the ring sound, hides the
 * HUD, and starts the player's call coroutine with 4.
 */
using UnityEngine;
using System.Collections;

public class CallSystem : MonoBehaviour {
	public IEnumerator TriggerPhoneCallSequenceWithDelay(float WaitTime=1f)
	{
		yield return new WaitForSeconds(WaitTime);
		TriggerPhoneCallSequence();
	}
	public void TriggerPhoneCallSequence()
	{
		SingeltonBase<SoundManager>.Instance.PlayPhoneRingSound();
		SingeltonBase<GameManager>.Instance.gameplayScript.DisableHUD ();
		StartCoroutine( SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.AttendCall(4));

	}
}
