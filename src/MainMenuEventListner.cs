/*
 * Handles the main menu buttons: play, game-mode choice, settings, store, social links, free coins
 * and unlock-all. Each mode button checks its flag in UserPrefs.modesUnlockArray. If unlocked, it
 * sets Constants.GameMode and advances MenuManager. If locked, it opens the unlock-modes state and
 * leaves the requested mode in UnlockModesEventListner.mode. Awake hides the mode popup and
 * applies RefreshStatus, which hides purchase buttons and lock sprites that no longer apply.
 * Update repaints the coin total every frame.
 */
using UnityEngine;
using TSMC;


public class MainMenuEventListner : MonoBehaviour
{
	public GameObject socialPanel;
	public GameObject SocialBtn, FbBtn, TwitterBtn;
	/// <summary>
	/// Toggled by ShowSharePanel; true while the social buttons are tweened out.
	/// </summary>
	private bool isSharePanelShown = false;
	public UILabel coinsLabel;
	public GameObject modeunlockPopup;
	public GameObject unlockAllBtn;
	public GameObject restoreBtn;
    public GameObject FunlockSprite;
    public GameObject KidslockSprite;
    public GameObject InvinciblelockSprite;
    public GameObject FreelockSprite;
    public GameObject FreeSprite;

    void Awake ()
	{
		// Runs in Awake, so the popup and lock sprites are correct before the first frame is
		// drawn.
		modeunlockPopup.SetActive (false);
		RefreshStatus ();
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	public void OnDestroy ()
	{
	}

	public void RefreshStatus(){
		if(UserPrefs.isAllUnlocked ){

			// Once everything is unlocked, both unlock-all and restore buttons are hidden.
			unlockAllBtn.SetActive(false);
			restoreBtn.SetActive(false);
		}

        // Index 1 gates both Free and Kids modes, so one flag clears both locks and shows the Free
        // sprite.
        if (UserPrefs.modesUnlockArray[1])
        {
            FreelockSprite.SetActive(false);
            FreeSprite.SetActive(true);
            KidslockSprite.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update ()
	{
		coinsLabel.text = UserPrefs.totalCoins.ToString ();
	}

	public void Play ()
	{
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
        // The click sound plays directly through SoundManager, not through a GameManager sound
        // state, and only when sound is on.
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClickSound);
	}

	public void ShowSettings ()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);

	}

	public void ShowSharePanel ()
	{


		// Each call flips the flag, so alternate taps show and hide the social buttons.
		isSharePanelShown = !isSharePanelShown;
		if (isSharePanelShown) {
            socialBtnAction(true);
        } else {
            socialBtnAction(false);
        }
	}

	public void ShowShopMenu ()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Shop");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
	}

    public void MoreGames()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
        // Amazon builds open the Amazon app store; all other builds open a Play Store search.
        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?s=com.brilaro");
        }
        else
            Application.OpenURL("market://search?q=brilaro");
    }

	public void ShareBtn ()
	{
	}

	public void Fb ()
	{
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
        Application.OpenURL("https://www.facebook.com/CalneLor-LLC-168909423624771/");
    }

	public void Tweet ()
	{
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
        Application.OpenURL("https://twitter.com/CalneLor11");
	}

	public void FreeCoins(){
        // Switches to the free-coins state first, then flags the ad as rewarded and shows the
        // rewardedVideo placement.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.FREECOINS);
        UnityAdsHelper.isRewardedAd = true;
        UnityAdsHelper.ShowAd("rewardedVideo");

    }

    public void NormalModeClicked()
    {
        // Normal mode has no unlock check and is always playable.
        Constants.GameMode = Constants.GAME_MODE.NORMAL;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:NormalMode");
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
        if (UserPrefs.isSound)
        SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClickSound);
    }

    public void FunModeClicked()
    {
        // Fun mode is gated by index 2. The other gates are Free and Kids at 1 and Invincible at
        // 3; index 0 is never read here.
        if (UserPrefs.modesUnlockArray[2])
        {
            Constants.GameMode = Constants.GAME_MODE.FUN;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:FunMode");
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
            if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClickSound);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKMODES);
            // Tells the unlock screen which mode was requested.
            UnlockModesEventListner.mode = Constants.GAME_MODE.FUN;
        }
    }


    public void FreeModeClicked()
    {
        if (UserPrefs.modesUnlockArray[1])
        {
            Constants.GameMode = Constants.GAME_MODE.FREE;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:FreeMode");
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
            if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClickSound);
        }
        else
        {
            
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKMODES);
            UnlockModesEventListner.mode = Constants.GAME_MODE.FREE;
        }
    }

    public void KidsModeClicked()
    {
        if (UserPrefs.modesUnlockArray[1])
        {
            Constants.GameMode = Constants.GAME_MODE.KIDS;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:KidsMode");
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
            if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClickSound);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKMODES);
            UnlockModesEventListner.mode = Constants.GAME_MODE.KIDS;
        }
    }

    public void InvincibleModeClicked()
    {
        if (UserPrefs.modesUnlockArray[3])
        {
            Constants.GameMode = Constants.GAME_MODE.INVINCIBLE;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:InvincibleMode");
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
            if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClickSound);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKMODES);
            UnlockModesEventListner.mode = Constants.GAME_MODE.INVINCIBLE;
        }
    }


    public void onClickUnlockAll(){
		// Does nothing once everything is unlocked.
		if(!UserPrefs.isAllUnlocked)
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKALL);
	}
	public void onClickQueryInventory(){
	}

    private void socialBtnAction( bool isPressed)
    {
        // Showing enables both button tweens and plays them forward. Hiding plays the same tweens
        // in reverse back to their starting positions.
        if (isPressed)
        {
               FbBtn.GetComponent<TweenPosition>().enabled = true;
                TwitterBtn.GetComponent<TweenPosition>().enabled = true;
                FbBtn.GetComponent<TweenPosition>().PlayForward();
                TwitterBtn.GetComponent<TweenPosition>().PlayForward();

        }
        else
        {
            FbBtn.GetComponent<TweenPosition>().PlayReverse();
            TwitterBtn.GetComponent<TweenPosition>().PlayReverse();
        }
    }

	public void onClickCross(){
		// Closes the mode popup only if it is currently open.
		if (modeunlockPopup.activeSelf) {
			modeunlockPopup.SetActive (false);
		}
	}
}
