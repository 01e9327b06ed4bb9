/*
 * Runs the level-complete popup. Start plays the success sound and starts pausesound. It hides the
 * minimap camera, sets panels for levels 1, 14 and 24, freezes time and fills in the kill counts.
 * It then raises the unlock counter, adds 400 cash, lights all three stars, logs the completion
 * and saves. Continue, home and retry each undo the mute when HasSound is set, set time back to 1,
 * and leave through LOADING or MAINMENU. Continue and home also advance currentLevel, except at
 * level 24.
 */
using UnityEngine;
using System.Collections;

using iTSMain;


public class LevelCompleteMenuLocalize : MonoBehaviour {

	//For Mission Panel
	public GameObject panell,b1,b2,b3;
	public UILabel timeBonusCash;
	public UILabel totalCash;

	//For Score Panel
	public UILabel penalties;
	public UILabel levelBonus;
	public UILabel timeBonus;
	public UILabel starBonus;

	//For Buttons
	public GameObject nextBtn;
	public GameObject homeBtn1;
	public GameObject homebtn2;

	//Panels
	public GameObject panel1;
	public GameObject lastLevelpanel;


	public GameObject Star1Filled;

	public GameObject Star2Filled;

	public GameObject Star3Filled;
	public UILabel enemiedKilledTxt;
	public UILabel civiliansDiedTxt;
	public GameObject rewardOne;
	public GameObject rewardTwo;

	/// <summary>
	/// Set only by pausesound after its three-second wait; until then it is false, so a button
	/// pressed earlier leaves the volume as it is.
	/// </summary>
	bool HasSound;
	bool isSoundChanged;

	/// <summary>
	/// HasSound records whether sound was muted here, so only that case restores full volume later.
	/// It waits in real time, as the popup stops scaled time.
	/// </summary>
	IEnumerator pausesound()
	{
		yield return new WaitForSecondsRealtime(3);
		HasSound = false;
		if (AudioListener.volume != 0f) {
			HasSound = true;
			AudioListener.volume = 0f;
			Camera.main.GetComponent<AudioListener>().enabled = false;


		}

	}
	// Use this for initialization
	void Start () {
		Debug.LogError (UserPrefs.currentLevel);
		SingeltonBase<SoundManager>.Instance.LevelSuccessSound1 ();
		StartCoroutine ("pausesound");

		if (GameObject.FindGameObjectWithTag ("MiniMapCamera")) {
			GameObject.FindGameObjectWithTag ("MiniMapCamera").SetActive (false);
	
		}
		// Level 1 hides both reward objects; other levels keep whatever state the prefab gave
		// them.
		if (UserPrefs.currentLevel == 1) {
			rewardOne.SetActive (false);
			rewardTwo.SetActive (false);
		}

		if (UserPrefs.currentLevel == 14) {
			
			panell.SetActive (true);
			
			b1.SetActive (false);
			b2.SetActive (false);
			b3.SetActive (false);
		}
		
		SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.SetVehicleSounds(false);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.APPLAUSESOUND);
		VehiclesHandler.inTriggerPlayer_VehicleScript = null;
		// Scaled time stops here, and each button sets it back to 1 before leaving.
		Time.timeScale = 0f;
		enemiedKilledTxt.text = SingeltonBase<GameManager>.Instance.gameplayScript.enemiesKilled.ToString () ;
		civiliansDiedTxt.text = SingeltonBase<GameManager>.Instance.gameplayScript.civiliansDied.ToString ();
		//Lets unlock a level first
		if (UserPrefs.unlockLevelsArrays [0] < UserPrefs.currentLevel + 1) {
			UserPrefs.unlockLevelsArrays [0]++;
		}

		// Level 24 is treated as the last: it gets its own panel, and the buttons stop advancing
		// currentLevel there.
		if (UserPrefs.currentLevel == 24) {
			lastLevelpanel.SetActive (true);
			panel1.SetActive (false);
		} else {

			panel1.SetActive (true);
			lastLevelpanel.SetActive (false);
		}
		
		
		// Every completion adds a flat 400 to totalCash and fills all three stars, and the
		// progression event reports a score of 3 to match.
		UserPrefs.totalCash += 400;
		
		Star1Filled.SetActive (true);
		Star2Filled.SetActive (true);
		Star3Filled.SetActive (true);
		GAManager.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "indoor", "LevelComplete", "Level"+UserPrefs.currentLevel , 3); 
		SubMenusManager.Instance.DisableHud ();
		// Saving here persists the unlock and the cash even if no button is pressed.
		UserPrefs.Save ();
	}
	
	/// <summary>
	/// Advances currentLevel before reloading scene 1, so the next level loads. The analytics line
	/// subtracts 1 to name the level just finished: level 7 becomes 8 and logs Level7.
	/// </summary>
	public void bttnContinueClicked() {
		if (HasSound) {
			AudioListener.volume = 1f;
		}
		Camera.main. GetComponent <AudioListener> ().enabled = true;
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.SHOWAD);

	
	
	
		if (UserPrefs.currentLevel != 24) { 
			UserPrefs.currentLevel++;
			Debug.LogError (UserPrefs.currentLevel);

		}
		UserPrefs.Save();
		SingeltonBase<SoundManager>.Instance.GamePlayBgSound ();
		SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar=false;
		Time.timeScale = 1f;
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.GAMEPLAY);
		SingeltonBase<SoundManager>.Instance.StopLevelCompleteSound ();
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
		GAManager.Instance.LogDesignEvent("LevelComplete:Level"+(UserPrefs.currentLevel-1)+":Continue");
		StartCoroutine(MenuManager.Instance.LoadScene2(1));

	}
	
	
	
	public void bttnHomeClicked() {
		if (HasSound) {
			AudioListener.volume = 1f;
		}
		Time.timeScale = 1f;
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.SHOWAD);
		// Kept before the increment so the event below names the finished level: finishing 7
		// stores 7 while currentLevel becomes 8.
		int completedLevel = UserPrefs.currentLevel;
		if (UserPrefs.currentLevel != 24) { 
			UserPrefs.currentLevel++;
        }
		UserPrefs.Save();

		SubMenusManager.Instance.DestroyHud();
		Resources.UnloadUnusedAssets();
		GAManager.Instance.LogDesignEvent("LevelComplete:Level"+completedLevel+":Home");
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.GAMEPLAYEXIT);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		
		
	}
	
	/// <summary>
	/// Slides both labels in from 10 units to their right. ignoretimescale lets them move while
	/// timeScale is 0, and the 0.5 and 0.7 second times make totalCash land first.
	/// </summary>
	void playAnimationOnLabels() {
		iTween.MoveFrom (totalCash.gameObject, iTween.Hash (
					"x", totalCash.gameObject.transform.position.x + 10, 
					"time", 0.5, 
					"ignoretimescale", true,
					"easetype", iTween.EaseType.easeInOutCubic
					));
		iTween.MoveFrom (timeBonusCash.gameObject, iTween.Hash (
					"x", timeBonusCash.gameObject.transform.position.x + 10, 
					"time", 0.7, 
					"ignoretimescale", true,
					"easetype", iTween.EaseType.easeInOutCubic
			));
		
	}
	/// <summary>
	/// Leaves currentLevel untouched, so reloading scene 1 replays the level just completed.
	/// </summary>
	public void bttnRetry()
	{
		if (HasSound) {
			AudioListener.volume = 1f;
		}

		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.SHOWAD);
			Camera.main. GetComponent <AudioListener> ().enabled = true;
		Time.timeScale=1f;
		UserPrefs.Save();

		Time.timeScale = 1f;
		Resources.UnloadUnusedAssets ();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
		GAManager.Instance.LogDesignEvent("LevelComplete:Level"+UserPrefs.currentLevel+":Restart");
		StartCoroutine(MenuManager.Instance.LoadScene2(1));
	}
	public void ShowAd()
	{
		// Only multiples of 3 switch to SHOWAD; remainder 2 has an empty branch and remainder 1
		// matches nothing. Example: level 6 shows an ad, but levels 4 and 5 do not.
		if (UserPrefs.currentLevel % 3 == 2) {
		} else if (UserPrefs.currentLevel % 3 == 0) {

			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.SHOWAD);
		}
	}


}
