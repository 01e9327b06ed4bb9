/*
 * Runs the level-fail popup. Start plays the fail sound and starts pausesound. It hides the
 * minimap camera, silences the vehicles and the main camera's AudioListener, freezes time and
 * disables the HUD. It then saves, picks a message from crashReason and logs the failure. Continue
 * and retry reload without changing currentLevel, revive enters REVIVE and shows a rewarded ad,
 * and home goes to MAINMENU. Each button restores volume only when HasSound is set.
 */
using UnityEngine;

using System;
using System.Collections;



public class LevelCrashMenuLocalize : MonoBehaviour {

	UIPanel hudPanel;
	public UILabel penalties;
	public UILabel reasonText;

	/// <summary>
	/// True only when pausesound found the volume above zero and muted it, so the buttons never
	/// raise a volume that was already zero.
	/// </summary>
	bool HasSound;

	void OnDestroy()
	{
	}
	/// <summary>
	/// Started by name below; it waits in real time, as the popup stops scaled time, so sound is
	/// muted three seconds after the fail sound starts.
	/// </summary>
	IEnumerator pausesound()
	{
		yield return new WaitForSecondsRealtime(3);
		HasSound = false;
		if (AudioListener.volume != 0f) {
			HasSound = true;
			AudioListener.volume = 0f;
		}


	}
	// Use this for initialization
	void Start () {
		SingeltonBase<SoundManager>.Instance.LevelFailSound1 ();
		StartCoroutine ("pausesound");

		if (GameObject.FindGameObjectWithTag ("MiniMapCamera")) {
			GameObject.FindGameObjectWithTag ("MiniMapCamera").SetActive (false);
			
		}
		
		SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.SetVehicleSounds(false);
		// The listener is switched off at once here, not inside pausesound; retry and revive
		// switch it back on.
		Camera.main. GetComponent <AudioListener> ().enabled = false;
		Time.timeScale = 0f;   
		SingeltonBase<SubMenusManager>.Instance.DisableHud ();
		
		UserPrefs.Save();
		// Reasons 0 to 3 each set one message; any other value leaves reasonText as it was.
		if (SingeltonBase<GameManager>.Instance.gameplayScript.crashReason == 0) {
			reasonText.text = "You Died!";
		}
		if (SingeltonBase<GameManager>.Instance.gameplayScript.crashReason == 1) {
			reasonText.text = "You were detected!";
		}
		if (SingeltonBase<GameManager>.Instance.gameplayScript.crashReason == 2) {
			reasonText.text = "You were caught!";
		}
		if (SingeltonBase<GameManager>.Instance.gameplayScript.crashReason == 3) {
			reasonText.text = "Bomb planted on the wrong car!";
		}
		// The fail event names the episode as its second tier and reports a score of 0.
		GAManager.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "indoor", "Episode"+UserPrefs.currentEpisode, "Level"+UserPrefs.currentLevel , 0); 

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Follows the same loading path as continue on the completion popup, but currentLevel is not
	/// advanced, so scene 1 reloads the failed level.
	/// </summary>
	public void bttnContinue() {
		if (HasSound) {
			AudioListener.volume = 1f;
		}
		SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar=false;
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.SHOWAD);
		SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.SetVehicleSounds(true);
		SingeltonBase<SoundManager>.Instance.GamePlayBgSound ();
		Time.timeScale = 1f;
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.GAMEPLAY);
		SingeltonBase<SoundManager>.Instance.StopLevelCompleteSound ();
		Resources.UnloadUnusedAssets ();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
		GAManager.Instance.LogDesignEvent("LevelFail:Level"+UserPrefs.currentLevel+":Continue");
		StartCoroutine(MenuManager.Instance.LoadScene2(1));
	}
	
	/// <summary>
	/// Unlike continue, this hands the reload to MenuManager.ChangeState rather than starting
	/// LoadScene2 here.
	/// </summary>
	public void bttnRetry() {
		
		if (HasSound) {
			AudioListener.volume = 1f;
		}

		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.SHOWAD);
		
			Camera.main. GetComponent <AudioListener> ().enabled = true;

		UserPrefs.Save();
		Time.timeScale=1f;
		Resources.UnloadUnusedAssets ();
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
		GAManager.Instance.LogDesignEvent("LevelFail:Level"+UserPrefs.currentLevel+":Restart");
		MenuManager.Instance.ChangeState();
	}

		/// <summary>
		/// Stays in the current scene, with timeScale and currentLevel left unchanged. isRevive,
		/// currentPopUp and isRewardedAd are all set before ShowAd, and gameplay input is allowed
		/// again through the Opsive event with true.
		/// </summary>
		public void btnRevive()
		{
			if (HasSound) {
				AudioListener.volume = 1f;
			}
		
			SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.SetVehicleSounds(true);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.REVIVE);
			SingeltonBase<GameManager>.Instance.isRevive=true;
			SingeltonBase<GameManager>.Instance.currentPopUp=this.gameObject;
			UnityAdsHelper.isRewardedAd=true;
			UnityAdsHelper.ShowAd("rewardedVideo");
			Opsive.ThirdPersonController.EventHandler.ExecuteEvent<bool>(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler, "OnAllowGameplayInput", true);
			DebugNew.Log("Retry Button Clicked!");
			Camera.main. GetComponent <AudioListener> ().enabled = true;
			Resources.UnloadUnusedAssets ();
			GAManager.Instance.LogDesignEvent("LevelFail:Level"+UserPrefs.currentLevel+":Revive");
		}

		public void ShowAd()
		{
			// Uses the same rule as the completion popup: only levels divisible by 3 switch to
			// SHOWAD, so level 9 does but level 8 does not.
			if (UserPrefs.currentLevel % 3 == 2) {
			} else if (UserPrefs.currentLevel % 3 == 0) {
				
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.SHOWAD);
			}
		}
	
	
	
	public void bttnHomeClicked() {
		if (HasSound) {
			AudioListener.volume = 1f;
		}
		Time.timeScale = 1f;
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.SHOWAD);
		UserPrefs.Save();
		
		SingeltonBase<SubMenusManager>.Instance.DestroyHud();
		Resources.UnloadUnusedAssets();	
		// currentLevel was never advanced, so it names the level that failed.
		GAManager.Instance.LogDesignEvent("LevelFail:Level"+UserPrefs.currentLevel+":Home");
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.GAMEPLAYEXIT);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		
		
	}

}
