/*
 * Runs the out-of-time popup. Start disables the HUD and hides this popup once the next level
 * would pass 14. It then shows the background and turns sound off by clearing UserPrefs.isSound,
 * setting isAudioDisabled to record that it did so. The fuel buttons spend coins for more time.
 * Home, restart and OnDestroy turn sound back on only when isAudioDisabled is set.
 */
using UnityEngine;



public class OutOfTimeEventListner : MonoBehaviour {

	void OnDestroy()
	{
		// The HUD and, if this popup muted it, sound come back however the popup closes.
		SubMenusManager.Instance.EnableHud ();
		if (UserPrefs.isAudioDisabled) {
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}
	}
	// Use this for initialization
	void Start () {
		
		SubMenusManager.Instance.DisableHud ();
		
		// Example: level 14 gives 15, which is over 14, so the popup is hidden; level 13 gives 14
		// and the popup stays.
		if (UserPrefs.currentLevel + 1 > 14) {
			NGUITools.SetActive (this.gameObject, false);
		}
		SubMenusManager.Instance.EnableBackground ();
		
		
		if (UserPrefs.isSound) {
			UserPrefs.isSound = false;
			UserPrefs.isAudioDisabled = true;
		}
		
	}
	
	/// <summary>
	/// Sound comes back only if purchaseFuel reached GAMEPLAY, which happens on a successful buy; a
	/// refused buy keeps it off.
	/// </summary>
	public void btnFuel25Clicked() {
		purchaseFuel(150, 20);
		if (UserPrefs.isAudioDisabled && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY) {
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}
	}
	
	public void btnFuel50Clicked() {
		purchaseFuel(300, 50);
		if (UserPrefs.isAudioDisabled && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY) {
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}
	}
	
	public void btnFuel75Clicked() {
		purchaseFuel(500, 90);
		if (UserPrefs.isAudioDisabled && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY) {
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}
	}
	
	public void btnHomeClicked() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAYEXIT);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.VEHICLESELECTIONMENU);
		if (UserPrefs.isAudioDisabled) {
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}
	}
	
	public void btnRestartClicked() {
		Time.timeScale = 1f;
		
		SingeltonBase<SubMenusManager>.Instance.DestroyHud();
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		
		if (UserPrefs.isAudioDisabled) {
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}
		
		
		// Reloads the scene that is loaded now, after the state has been set to GAMEPLAY.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void btnSkipClicked() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSKIP);
	}
	
	public void purchaseFuel(int price, int fuel) {
		// Coins must be strictly greater than the price: 150 coins cannot buy the 150 option, but
		// 151 can. Each price pairs with a time amount: 150 for 20, 300 for 50, and 500 for 90.
		if (UserPrefs.totalCoins > price) {
			
			
			
			GAManager.Instance.LogDesignEvent("CoinCons:LevelTimeUp:Boost:tb"+price+":Lvl#"+UserPrefs.currentLevel);
			SingeltonBase<GameManager>.Instance.SubtractCoins(price);
			SingeltonBase<GameManager>.Instance.AddTime(fuel);
			UserPrefs.Save();
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			
			
		} else {
			
		}
	}
	
	
}
