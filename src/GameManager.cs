/*
 * Central singleton that tracks the current and previous game and sound states and sends every
 * screen change to SubMenusManager. The two-argument ChangeState is the main entry: it may divert
 * a level outcome into the CPCategory stage, saving the requested states, which
 * SwitchBackToBeforeCPState later replays. It also handles coin changes, purchase results and
 * rewarded video outcomes, saving UserPrefs as it goes.
 */
using UnityEngine;
using System;

public class GameManager : SingeltonBase<GameManager>
{

	/// <summary>
	/// Values are passed to SubMenusManager.SwitchMenu as screen identifiers; CPCategory is entered
	/// only by the two-argument ChangeState.
	/// </summary>
	public enum GameState
	{
		INTRO,
		MAINMENU,
		EPISODEMENU,
		MODESELECTIONMENU,
		VEHICLESELECTIONMENU,
		CRASHED,
		TIMEOVER,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		LEVELENJOY,
		OUTOFCOINS,
		STORE,
		LEVELCOMPLETE,
		LEVELSKIP,
		LEVELSETTINGS,
		LEVELSHOP,
		LEVELEXIT,
		EPISODEUNLOCK,
		LOADING,
		REWARDMENU,
		UNLOCKMODES,
		UNLOCKALL,
		UNLOCKALLLEVELS,
		LOCKEDLEVELUNLOCK,
		OUTOFCOINSENGINEUPGRADE,
		OUTOFCOINSSTEERINGUPGRADE,
		OUTOFCOINSBRAKESUPGRADE,
		OUTOFCOINSTYRESUPGRADE,
		OUTOFCOINSWHEELUPGRADE,
		OUTOFCOINSHANDLINGUPGRADE,
		CONFIRMENGINEUPGRADE,
		CONFIRMSTEERINGUPGRADE,
		CONFIRMBRAKESUPGRADE,
		CONFIRMTYRESUPGRADE,
		CONFIRMCOLORUPGRADE,
		CONFIRMWHEELUPGRADE,
		CONFIRMHANDLINGUPGRADE,
		VEHICLEUNLOCK,
		DISABLEHUD,
		LEVELCONTINUE,
		GAMEPLAYEXIT,
		TWEETDAILOG,
		SHOWAD,
		NEWEPISODEUNLOCKED,
		LEVELSELECTIONMENU,
		LEVELSELECTION_SCROLLABLE,
		NOREWARD,
		REWARDEDVIDEO,
		NEWVEHICLEUNLOCKED,
		MODEUNLOCKED,
		EPISODELOCKED,
		FREECOINS,
		LEVELNOTUNLOCKED,
		REVIVE,
		LEVELOUTOFTIME,
		CPCategory
	}

	public enum SoundState
	{
		BUTTONCLICKSOUND,
		LEVELFAILSOUND,
		LEVELSUCCESSSOUND,
		POPUPSOUND,
		VEHICLECRASHSOUND,
		VEHICLESTARTSOUND,
		MUTESOUND,
		UNMUTESOUND,
		IAPSUCCESSSOUND,
		APPLAUSESOUND,
		WATERSPLASHSOUND,
		IAPORUPGRADESUCCESSSOUND,
		COINSADD,
		COINSDEDUCT,
		KILL,
		SHOUTSOUND,
		EXPLODE,
		POLICESIREN,
		THIEFFALL,
		THIEFCRYING,
		PICKaTHING,
		NONE
	}
	
	public enum UnityAdStatus
	{
		LOADED,
		DISPLAYED,
		FINISHED,
		SKIPPED,
		FAILED
	
	}
	
	public delegate void StateHandler(GameState state);
	public GameplayScript gameplayScript;
	public LoadingMenuEventListner LoadingScript;
	public GameObject currentPopUp;
	public bool isRevive;
	

	private GameState previousGameState;
	private GameState currentGameState;
	private SoundState currentSoundState;

	/// <summary>
	/// Set when the CPCategory stage is entered and again on switching back; while true, later
	/// level outcomes skip that stage.
	/// </summary>
	public bool CPShown = false;
	public GameState beforeCPState;
	public SoundState beforeCPStateSound;

	public bool CPFallBack = false;

	/// <summary>
	/// Checked only while in CPCategory: when false, the two-argument ChangeState drops every
	/// request.
	/// </summary>
	public static bool canChange = true;
	
	// Use this for initialization
	void Start ()
	{
		// The splash event is sent once, because the flag is cleared right after.
		if (UserPrefs.isAppFirstLaunch) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("GameLaunch:Splash");
			UserPrefs.isAppFirstLaunch = false;
		}
	}

	public GameState GetCurrentGameState ()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState ()
	{
		return previousGameState;
	}

	public void SetPreviousGameState (GameState state)
	{
		previousGameState = state;
	}

	public void SetCurrentGameState (GameState state)
	{
		currentGameState = state;
	}

	public SoundState GetSoundState ()
	{
		return currentSoundState;
	}
	
	private void SetGameState (GameState state)
	{
		// Recording CPCategory as GAMEPLAY lets a completion replayed after the CPCategory stage
		// still count as coming from gameplay below.
		if (currentGameState == GameState.CPCategory) {
			currentGameState = GameState.GAMEPLAY;
		}
		previousGameState = currentGameState;
		currentGameState = state;
		if(state == GameState.MAINMENU && previousGameState == GameState.LEVELSETTINGS){
		}
	}

	private void ShowTapdaqOnMainMenu(){
		if (currentGameState == GameState.MAINMENU) {
		}
	}
	
	private void SetSoundState (SoundState state)
	{
		currentSoundState = state;
	}
	
	public void ChangeState (GameState state)
	{

		// Leaving gameplay loads the menu scene and restarts menu music, then still records the
		// state and switches the menu.
		if (state == GameState.GAMEPLAYEXIT)
		{
			Application.LoadLevel("MenusScene");
			if( UserPrefs.isSound ){
				SingeltonBase< SoundManager >.Instance.PlayMenuBgSound();
			}
		}
        
		SetGameState (state);

        // An ad is requested on every state change made through here.
        SingeltonBase<AdsManager>.Instance.DisplayAd();
 
		// Example: counter 3, level completed, not rated, prompt not declined, previous state not
		// RATEUS, so LEVELENJOY replaces LEVELCOMPLETE.
		if (UserPrefs.currentLevelForRateUs % 3 == 0 & state == GameState.LEVELCOMPLETE && 
		    this.previousGameState != GameState.RATEUS && 
		    UserPrefs.isRatesUS == false && 
		    UserPrefs.RateUsNeverClicked == false) 
		{		
			{
				// The second SetGameState makes LEVELCOMPLETE the previous state; reassigning
				// state stops the increment below from also running.
				SetGameState (GameState.LEVELENJOY);
				state = GameState.LEVELENJOY;
				// The completion that asks counts too, so the next ask is three completions later.
				UserPrefs.currentLevelForRateUs ++;
			}
			
		}

		// Only completions reached from gameplay advance the counter.
		if(state == GameState.LEVELCOMPLETE && GetPreviousGameState() == GameState.GAMEPLAY ){
			UserPrefs.currentLevelForRateUs ++;
		}
		SingeltonBase<SubMenusManager>.Instance.SwitchMenu (state);
	}
	
	public void ChangeState (SoundState soundState)
	{
		SetSoundState (soundState);
		SingeltonBase<SoundManager>.Instance.PlaySound ();
	}
	
	public void ChangeState (SoundState soundState, GameState gameState)
	{
		// While the CPCategory stage holds and canChange is false, sound and state are both
		// ignored.
		if (currentGameState == GameState.CPCategory && !canChange) {
			return;
		}

		// From the main menu, crash or completion outcomes only restart menu music and change no
		// state.
		if (currentGameState == GameState.MAINMENU) {
			if (gameState == GameState.CRASHED || gameState == GameState.LEVELCOMPLETE) {
				SingeltonBase<SoundManager>.Instance.PlayMenuBgSound ();
				return;
			}
		}
		
		bool cpShown =false;
		if (gameState == GameState.LEVELCOMPLETE || 
		    gameState == GameState.CRASHED || 
		    gameState == GameState.TIMEOVER) {
			// Example: level 6 (6 % 3 == 0), or any level with no interstitial loaded, diverts to
			// CPCategory; level 7 with one loaded goes straight through.
			if(currentGameState != GameState.CPCategory)
			{
				CPFallBack = false;
				if(!SingeltonBase<AdsManager>.Instance.isIntLoaded()){
					CPFallBack = true;
				}
				if(UserPrefs.currentLevel % 3 == 0 || CPFallBack){
					if(!CPShown){
						beforeCPState = gameState;
						beforeCPStateSound = soundState;
						// Current state is set directly, so no menu switch or sound happens until
						// the saved states are replayed.
						gameState = GameState.CPCategory;
						soundState = SoundState.NONE;
						previousGameState = currentGameState;
						currentGameState = gameState;
						cpShown = true;
						CPShown = true;
						SingeltonBase<AdsManager>.Instance.DisplayAd();
					}
				}					
			}
		}
		
		if(!cpShown)
		{
			// INTRO requests are dropped, sound included.
			if(gameState == GameState.INTRO){
				return;
			}
			ChangeState (soundState);
			ChangeState (gameState);
		}
	}



	/// <summary>
	/// Coins added here count toward coinsCollected as well as the spendable total.
	/// </summary>
	public void AddCoins(int coins)
	{
		UserPrefs.totalCoins += coins;	
		UserPrefs.coinsCollected += coins;	
		UserPrefs.Save();
	}

	public void SubtractCoins(int coins)
	{
		UserPrefs.totalCoins -= coins;	
		UserPrefs.Save();
	}


	/// <summary>
	/// The spinner is removed first in every outcome, and each outcome opens an IAP_Result popup.
	/// </summary>
	public void PurchaseProductResult(string package, bool result, bool isFakePurchase, string InApp_purchaseData, string InApp_signature, GameObject spinnerGO)
	{
		Destroy(spinnerGO);
		if (result) 
		{
			if(!isFakePurchase)
			{
				SetSoundState(SoundState.IAPSUCCESSSOUND);
				SingeltonBase<SoundManager>.Instance.PlaySound();
				UserPrefs.isCoinsPurchsed = true;
				UserPrefs.isIgnoreAds = true;
				AddCoins(GetProPackagePrices(package));

				// The coin count, not a price, is logged as the amount.
				SingeltonBase<GAManager>.Instance.LogBusinessEvent(GetProPackagePrices(package), "CoinsPack", 
				                                                   package, InApp_purchaseData, InApp_signature);

				GameObject popup = Instantiate(Resources.Load("MenusNew/SubMenusNew/IAP_Result")) as GameObject;
				popup.GetComponent<IAPResultHandler>().SetText("Successfully added " + GetProPackagePrices(package) + " coins.");

			}
			else
			{
				GameObject popup = Instantiate(Resources.Load("MenusNew/SubMenusNew/IAP_Result")) as GameObject;
				popup.GetComponent<IAPResultHandler>().SetText("Unable to verifiy purchase.");
			}

		}
		else
		{
			GameObject popup = Instantiate(Resources.Load("MenusNew/SubMenusNew/IAP_Result")) as GameObject;
			popup.GetComponent<IAPResultHandler>().SetText("Unable to buy " + GetProPackagePrices(package) + " coins.");
		}
	}

	/// <summary>
	/// Returns the coins a product id grants, e.g. the id ending in 50000coins gives 50000; any
	/// other id gives 0.
	/// </summary>
	private int GetProPackagePrices(string package)
	{
		int coins = 0;
		if(package == "com.brilaro.driving.academy.reloaded.300000coins")
		{
			coins = 300000;
		}
		else if(package == "com.brilaro.driving.academy.reloaded.125000coins")
		{
			coins = 125000; 
		}
		else if(package == "com.brilaro.driving.academy.reloaded.50000coins")
		{
			coins = 50000; 
		}
		else if(package == "com.brilaro.driving.academy.reloaded.20000coins")
		{
			coins = 20000;
		}
		else if(package == "com.brilaro.driving.academy.reloaded.5000coins")
		{
			coins = 5000; 
		}
		return coins;
	}

	
	public void AddTime (float time)
	{
	}
	
	
	
	
	/// <summary>
	/// Non-rewarded ads always pass; rewarded ones pass once Constants.TIME_TO_SHOW_AD minutes have
	/// elapsed since adLastTime.
	/// </summary>
	public static bool ShowVideoAdToUser ()
	{
		
		if (UnityAdsHelper.isRewardedAd) {
		
			try {
				
				DateTime now = System.DateTime.Now;
				DateTime last;
				
				// adLastTime is read as DateTime binary form; a value that fails to convert
				// reaches the catch and allows the ad.
				last = System.DateTime.FromBinary (System.Convert.ToInt64 (UserPrefs.adLastTime));			
				TimeSpan diff = now.Subtract (last);
				
				
				print ("Difference: " + diff + "Minuts: " + diff.TotalMinutes);
				if (diff.TotalMinutes >= Constants.TIME_TO_SHOW_AD ) {
					return true;
				} else {
					return false;
				}	
			
				
			} catch (System.Exception) {
				
				return true;
			}
			
			
		} else {
			return true;
		}
		
	}

	
	public void UpdateUnityAdStatus (UnityAdStatus status)
	{		
		switch (status) {
			
		// Failure only acts for rewarded ads, replacing any open popup with the no-video popup.
		case UnityAdStatus.FAILED: 

			if (UnityAdsHelper.isRewardedAd) {
				
				if(currentPopUp){
					
					Destroy(currentPopUp);
					
				}
				SingeltonBase<GAManager>.Instance.LogDesignEvent("RewardedVideos:Failed");
				currentPopUp = Instantiate (Resources.Load ("MenusNew/SubMenusNew/NoVideoAvailable")) as GameObject;				
			}

		break;
		case UnityAdStatus.FINISHED: 

			SingeltonBase<GAManager>.Instance.LogDesignEvent("RewardedVideos:Success");

			if(currentPopUp){				
				Destroy(currentPopUp);				
			}
			switch(SingeltonBase<GameManager>.Instance.GetCurrentGameState())
			{
			case GameState.REVIVE:
				SingeltonBase<GameManager>.Instance.ChangeState(GameState.GAMEPLAY);
				Time.timeScale = 1f;
				SingeltonBase<SubMenusManager>.Instance.EnableHud();
				break;

			case GameState.LOCKEDLEVELUNLOCK:
				// The index is the episode minus one, so episode 2 raises element 1, unlocking one
				// more level.
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]++;
				UserPrefs.Save();
				LevelSelectionMenuListnerNew[] levelButtons = FindObjectsOfType<LevelSelectionMenuListnerNew>();	
				foreach(LevelSelectionMenuListnerNew levelButton in levelButtons)
				{
					levelButton.RefreshStatus();
				}
				break;

			case GameState.UNLOCKMODES:
				// Slots 1 to 3 hold KIDS, FUN and INVINCIBLE; only the chosen mode's slot is set.
				if(UnlockModesEventListner.mode == Constants.GAME_MODE.KIDS){
					UserPrefs.modesUnlockArray[1] = true;
				}
				if(UnlockModesEventListner.mode == Constants.GAME_MODE.FUN){
					UserPrefs.modesUnlockArray[2] = true;
				}
				if(UnlockModesEventListner.mode == Constants.GAME_MODE.INVINCIBLE){
					UserPrefs.modesUnlockArray[3] = true;
				}
				UserPrefs.Save();
				FindObjectOfType<MainMenuEventListner>().RefreshStatus();
				break;
			}

			UserPrefs.Save();
		break;
		
		}	
		// Cleared after every status, including LOADED, DISPLAYED and SKIPPED, which otherwise do
		// nothing here.
		if (isRevive) {
			isRevive = false;
		}
	}

	/// <summary>
	/// CPShown is set before replaying so the replayed outcome does not divert into CPCategory
	/// again; canChange is reopened afterwards.
	/// </summary>
	public void SwitchBackToBeforeCPState()
	{
		CPShown = true;
		ChangeState(beforeCPStateSound,beforeCPState);
		canChange = true;
	}
}
