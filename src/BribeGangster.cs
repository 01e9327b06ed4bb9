/*
 * Plays a gangster's scripted dialogue through the HUD listener. StartDialogue waits, opens the
 * dialogue panel for this gangster, sets the tap-to-continue or next-button state, then calls
 * talk. Each talk call shows the portrait and line at the shared counter index and advances the
 * counter. In automatic mode it schedules nextDialogue after 3 seconds, which hands control back
 * to the HUD listener. fight switches the gangster to combat by enabling its fight handler and
 * behavior tree.
 */
using UnityEngine;
using System.Collections;
using BehaviorDesigner.Runtime;

public class BribeGangster : MonoBehaviour {
	public bool isBribeable = true;
	public bool NotSkippable = false;
	public int bribeAmmount = 10;
	public bool isred = true;
	public CheckPoint NextCheckpoint;
	public bool isAutomaticConversation = false;
	public bool isBribed = false;
	public GameObject red;
	public GameObject green;
	public BehaviorTree btScript;
	public string[] dialogueArray;
	public int[] isPlayerSpeakingArray;
	public HUDMenuEventListner hudListner;
	/// <summary>
	/// Index of the next line to show; it is reset only in Start, so a replayed conversation
	/// continues from where it stopped.
	/// </summary>
	int counter;
	// Use this for initialization
	void Start () {
		counter = 0;
		hudListner = FindObjectOfType(typeof(HUDMenuEventListner)) as HUDMenuEventListner;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void fight()
    {
        GetComponent<GangsterFightHandler>().enabled = true;
        btScript.enabled = true;

    }
	public IEnumerator StartDialogue(float Delay)
	{
		yield return new WaitForSeconds(Delay);

		// Looks the listener up again when Start found none or it has since been destroyed.
		if (!hudListner) {
			hudListner = FindObjectOfType(typeof(HUDMenuEventListner)) as HUDMenuEventListner;		
		}
		hudListner.activateDialogue (this.GetComponent<BribeGangster>());
		if (isAutomaticConversation) {
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.deactivateNextButton ();
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.turnOffTapToContinue ();
		} else {
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.turnOnTapToContinue ();
		}
		talk ();
	}
	public void talk()
	{
		if ((counter == dialogueArray.Length - 1 && isAutomaticConversation) || (counter == dialogueArray.Length && isAutomaticConversation==false)) {
			// NotSkippable suppresses FinishDialogue, so the HUD is left to end the conversation
			// itself.
			if (!NotSkippable) {
				
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.FinishDialogue ();
			if (isAutomaticConversation) {
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.activateFinishButton ();
			}
			}

		} 
		// isPlayerSpeakingArray is indexed with the same counter, so it must be at least as long
		// as dialogueArray.
		if (counter <= (dialogueArray.Length - 1) ) {
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.disableAllImages();
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.activateImage (isPlayerSpeakingArray [counter]);
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.speakDialogue (dialogueArray [counter]);
			counter++;
		if (isAutomaticConversation) {
			Invoke ("nextDialogue",3f);
		     }
		}


	}
	public void nextDialogue()
	{   
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.ZZnextDialogue();
	}
}
