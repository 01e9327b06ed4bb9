/*
 * Handles the out-of-coins popup. Home loads the menu scene, no closes the popup and returns to
 * the earlier state, and free coins closes it and starts a rewarded ad. Store logs an analytics
 * event, then routes to STORE according to the state GameManager was in before the popup, much
 * like the buy-coins prompt.
 */
using UnityEngine;


public class LevelOutOfCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HomeButton()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		// Loading the scene by name replaces the current one, so the popup is not destroyed
		// separately.
		Application.LoadLevel("MenusScene");
	}

	public void No()
	{
		// Destroy takes effect at the end of the frame, so the state change below still runs in
		// this call.
		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets(); 
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}

	public void FreeCoins()
	{
		Destroy(this.gameObject);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.FREECOINS);
			// The rewarded flag is set before ShowAd, so the ad call already sees it.
			UnityAdsHelper.isRewardedAd=true;
		UnityAdsHelper.ShowAd("rewardedVideo");

	}

	public void StoreButton()
	{
		// Logged on every click, whichever branch follows.
		GAManager.Instance.LogDesignEvent("MainMenu:Shop");

		if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.CRASHED)
		{
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.CRASHED);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
		
		
		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.TIMEOVER)
		{
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.TIMEOVER);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
		
		
		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.VEHICLESELECTIONMENU)
		{
			// This branch destroys nothing and sets the current state directly instead of calling
			// ChangeState with it.
			SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.VEHICLESELECTIONMENU);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);

		}
		else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.EPISODEMENU)
		{
			// Here and in the mode-selection branch, only the tagged menu is destroyed, not this
			// popup.
			Destroy(GameObject.FindGameObjectWithTag("EpisodeMenu"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.EPISODEMENU);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
		
		
		
		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.MODESELECTIONMENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("ModeSelectionMenu"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MODESELECTIONMENU);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
		else{
			// Unlisted states close the popup and go straight to STORE without unloading assets.
			Destroy(this.gameObject);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
	}
}
