/*
 * Backs the settings screen: sound switch, control scheme, graphics quality, swipe sensitivity,
 * store and close actions. Each choice is stored as a code in UserPrefs, and InitializeControls or
 * ChangeRes then repaints all the sprites in that group from the stored code. Start draws the
 * saved state, and Update keeps the coin label current every frame. Closing returns to paused
 * gameplay or to the main menu, depending on the state the screen was opened from.
 */
using UnityEngine;
using TSMC;

public class LevelSettingsMenuEventListner : MonoBehaviour
{
	public UILabel coinsLabel;
	public GameObject soundBtn;
	public GameObject touchControl,steerControl,tiltControl;
	public GameObject high,med,low;
	public UISlider slider;
	bool isCP;
	// Use this for initialization
	void OnEnable ()
	{
		// The loading screen sets this flag when it forces music off. Seeing it here turns sound
		// back on and clears the flag, so this runs once.
		if (UserPrefs.isAudioDisabled) 
		{
			UserPrefs.isSound = true;
			UserPrefs.isAudioDisabled = false;
		}


		if (SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameManager.GameState.MAINMENU) {
		} 
	}
	void Start ()
	{
		SetSoundButtonState();
        InitializeControls();
        ChangeRes();
        // The slider starts at the saved sensitivity, so SetSensitivity writes back the same value
        // until the player moves it.
        slider.value = UserPrefs.SwipeSensitivity;
    }
    void OnDestroy ()
	{
	}
	void Update ()
	{
		// Polled each frame, so coin changes made elsewhere show up without a callback.
		coinsLabel.text = UserPrefs.totalCoins.ToString ();
	}
	public void ShowShopMenu ()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Shop");
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);

	}
	public void HideMenu ()
	{
		// Returns to paused gameplay if that was the previous state. Any other previous state
		// leads to the main menu.
		if (SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameManager.GameState.PAUSED) {
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSED);
			Debug.Log ("PauseCalled!");
		} else {
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			if (isCP) {
			}
		}
	}

    public void ChangeControlToSteer()
    {
        // Control codes shared by these three setters and InitializeControls: 0 steer, 1 tilt, 2
        // touch.
        UserPrefs.accelerometerFactor = 0 ;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Controls:Steer");
        InitializeControls();
    }

    public void ChangeControlToTilt()
    {
        UserPrefs.accelerometerFactor = 1 ;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Controls:Tilt");
        InitializeControls();
    }

    public void ChangeControlToTouch()
    {
        UserPrefs.accelerometerFactor = 2 ;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Controls:Touch");
        InitializeControls();
    }

    public void ToggleSound ()
	{
		// Flips isSound and the global mute together. The button's UIPlaySound is enabled when
		// muting and disabled when unmuting, and the switch sprite follows isSound.
		if (UserPrefs.isSound) 
		{

			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MUTESOUND);
		soundBtn.GetComponent<UIPlaySound>().enabled = true;
			UserPrefs.isSound = false;
            soundBtn.GetComponentInChildren<UISprite>().spriteName = "switch-off";
        } 
		else 
		{
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);
            UserPrefs.isSound = true;
		soundBtn.GetComponent<UIPlaySound>().enabled = false;
            soundBtn.GetComponentInChildren<UISprite>().spriteName = "switch-on";
        }
		// Persists the changed sound flag right away.
		UserPrefs.Save ();
	}

	void SetSoundButtonState(){
		if (UserPrefs.isSound) {
            soundBtn.GetComponentInChildren<UISprite>().spriteName = "switch-on";
        } else {
            soundBtn.GetComponentInChildren<UISprite>().spriteName = "switch-off";
        }
	}

    /// <summary>
    /// Gives the chosen scheme its -p sprite and resets the other two. Any code other than 0, 1 or
    /// 2 leaves all three sprites unchanged.
    /// </summary>
    public void InitializeControls()
    {
        if (UserPrefs.accelerometerFactor == 0)
        {
            steerControl.GetComponentInChildren<UISprite>().spriteName = "steering-p";
            tiltControl.GetComponentInChildren<UISprite>().spriteName = "tilt";
            touchControl.GetComponentInChildren<UISprite>().spriteName = "touch";
           

        }
        //Tilt
        else if (UserPrefs.accelerometerFactor == 1)
        {
            tiltControl.GetComponentInChildren<UISprite>().spriteName = "tilt-p";
            touchControl.GetComponentInChildren<UISprite>().spriteName = "touch";
            steerControl.GetComponentInChildren<UISprite>().spriteName = "steering";
            

        }
        //Touch
        else if (UserPrefs.accelerometerFactor == 2)
        {
            touchControl.GetComponentInChildren<UISprite>().spriteName = "touch-p";
            steerControl.GetComponentInChildren<UISprite>().spriteName = "steering";
            tiltControl.GetComponentInChildren<UISprite>().spriteName = "tilt";
            
        }
    }

    public void SetSensitivity()
    {
        // Reads the slider's current value each time the slider reports a change.
        UserPrefs.SwipeSensitivity = slider.value;
    }


    public void ChangeRestoHigh()
    {
        // Graphics codes read by ChangeRes: 0 high, 1 medium, 2 low.
        UserPrefs.resolution = 0;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Graphics:High");
        ChangeRes();

    }

    public void ChangeRestoMed()
    {
        UserPrefs.resolution = 1;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Graphics:Med");
        ChangeRes();
    }

    public void ChangeRestoLow()
    {
        UserPrefs.resolution = 2;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Graphics:Low");
        ChangeRes();
    }

    public void ChangeRes()
    {
        // Three separate ifs, but the codes are exclusive so at most one block runs. An
        // out-of-range code leaves the sprites as they were.
        if (UserPrefs.resolution == 0)
        {
            high.GetComponentInChildren<UISprite>().spriteName = "high-on";
            med.GetComponentInChildren<UISprite>().spriteName = "medium-off";
            low.GetComponentInChildren<UISprite>().spriteName = "low-off";
        }
        if (UserPrefs.resolution == 1)
        {
            high.GetComponentInChildren<UISprite>().spriteName = "high-off";
            med.GetComponentInChildren<UISprite>().spriteName = "medium-on";
            low.GetComponentInChildren<UISprite>().spriteName = "low-off";
        }
        if (UserPrefs.resolution == 2)
        {
            high.GetComponentInChildren<UISprite>().spriteName = "high-off";
            med.GetComponentInChildren<UISprite>().spriteName = "medium-off";
            low.GetComponentInChildren<UISprite>().spriteName = "low-on";
        }
    }

    public void showPrivacyPolicy()
    {
        // Opens the privacy policy page outside the game.
        Application.OpenURL("http://www.brilaro.com/privacy");
    }
}
