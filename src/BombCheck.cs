/*
 * When a collider tagged "Player" enters this trigger, it checks whether the player's current car
 * is the correct one. It then logs a success or failure design event tagged with the current level
 * and activates the matching checkpoint object. The wrong-car branch also records a crash reason
 * on the gameplay script before the failure checkpoint is shown.
 */
using UnityEngine;

public class BombCheck : MonoBehaviour {

	public GameObject CheckpointSuccess;
    public GameObject CheckpointFail;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.isCorrectCar)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:BombPlantedOnCorrectCar:Level"+UserPrefs.currentLevel);
                // Both checkpoint objects are optional; a null reference only skips the
                // activation, and the event is still logged.
                if (CheckpointSuccess != null)
                {
                    CheckpointSuccess.SetActive(true);
                }
            }
            else if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.isCorrectCar==false)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.crashReason = 3; // bomb planted on wrong car
                SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:BombPlantedOnWrongCar:Level" + UserPrefs.currentLevel);
                if (CheckpointFail != null)
                {
                    CheckpointFail.SetActive(true);
                }
            }
		}
	}
}
