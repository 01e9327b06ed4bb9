/*
 * Runs an enjoy-the-game prompt. Start mutes at once if the volume is above zero, and hides the
 * minimap camera and the HUD. Yes goes to RATEUS and no returns to the earlier state; both restore
 * the volume only if Start muted it.
 */
using UnityEngine;




public class LevelEnjoyMenuEventListner : MonoBehaviour {
	
	UIPanel hudPanel;
	bool HasSound;
	
	void Start () {



		HasSound = false;
		if (AudioListener.volume != 0f) {
			HasSound = true;
			AudioListener.volume = 0f;
			
			
		}
		if (GameObject.FindGameObjectWithTag ("MiniMapCamera")) {
			GameObject.FindGameObjectWithTag ("MiniMapCamera").SetActive (false);
			
		}

		SingeltonBase<SubMenusManager>.Instance.DisableHud ();
		
	}
	// Update is called once per frame
	void Update () {

	}

	public void onClickYes(){
		if (HasSound) {
			AudioListener.volume = 1f;
		}
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.RATEUS);
	}
	
	public void onClickNo(){
		if (HasSound) {
			AudioListener.volume = 1f;
		}

		// Marks the prompt as declined before leaving.
		UserPrefs.RateUsNeverClicked=true;

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
		
	}
	
}
