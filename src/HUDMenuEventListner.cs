/*
 * Drives a Unity in-game HUD: on-screen buttons call the public handlers, which either set static
 * input flags that other scripts poll or call into the GameManager singleton's gameplayScript.
 * FixedUpdate turns those flags into a steering value and also runs a bomb countdown and a level
 * countdown. Awake, OnEnable and Start each register the HUD with SubMenusManager, and Start also
 * stores it as gameplayScript.hudListner and resets the static flags left over from the previous
 * level. Dialogue, health-purchase and objective panels pause or resume play by setting
 * Time.timeScale, so each "open" call has a matching handler that sets it back to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MonoHelperClasses;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Input;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static fields are shared by every instance and outlive a scene load, so Start and OnEnable clear
/// them. Instance fields are wired up in the Inspector.
/// </summary>
public class HUDMenuEventListner : MonoBehaviour {

	public GameObject gunBtnParent;

	/// <summary>
	/// Keeps the sprite's RGB and sets only alpha, so the crosshair disappears without deactivating
	/// its object. EnableCRS restores alpha to 0.7.
	/// </summary>
	void DisableCRS()
	{
        CrossHairRender.color = new Color(CrossHairRender.color.r,CrossHairRender.color.g,CrossHairRender.color.b,0.0f);
    }

    void EnableCRS()
    {
        CrossHairRender.color = new Color(CrossHairRender.color.r, CrossHairRender.color.g, CrossHairRender.color.b, 0.7f);
    }

    /// <summary>
    /// Deactivating the parent hides every gun button beneath it in one call.
    /// </summary>
    public void disableWeaponParentbutton()
    {
        gunBtnParent.SetActive(false);
    }

    public void DisableWPN()

    {
        AttackFireBtn.SetActive(false);
    }

    public void EnableWPN()
    {
        AttackFireBtn.SetActive(true); 
    }



    public GameObject WarningText;

    public UILabel failReason;
    public SpriteRenderer CrossHairRender;


    public GameObject ParentObjectivesPanel;
    public Sprite Wp1;
    public Sprite Wp2;
    public Sprite Wp3;

    public Image wpImage;
    public Text cash;

    public GameObject driveBtnPanel;

    public GameObject tapToContinueTxt;

    public void ReactivateObjectives()
    {
        StartCoroutine(ReactivateObjectivesWithDelay());
    }

    /// <summary>
    /// Uses scaled time, so while Time.timeScale is 0 the 4.5 s wait does not advance and the panel
    /// stays hidden.
    /// </summary>
    IEnumerator ReactivateObjectivesWithDelay()
    {
        yield return new WaitForSeconds(4.5f);
        ObjectivesPanel.SetActive(true);
    }

    public GameObject[] DialogueImages;

    public GameObject bribePanel;

    /// <summary>
    /// Set only by startTimer. Once set, FixedUpdate counts bombtime down on every physics step.
    /// </summary>
    private bool startBombCountdown;

    /// <summary>
    /// Seconds left on the bomb countdown. Nothing in this class resets it, so a second startTimer
    /// carries on from what remains.
    /// </summary>
    private float bombtime = 60;

    public GameObject timerPanel;

    public Text timerText;

    public GameObject bombButton;

    public GameObject distancePanel;

    public Text distanceText;

    public GameObject[] hudItems;

    public GameObject bribeButton;

    public GameObject dialoguePanel;

    public GameObject tutorialPanel;

    public GameObject finishBtn;

    public GameObject nextbtn;

	public Text dialogueText;

	public BribeGangster gangsterScript;

    /// <summary>
    /// Remembers the last choice passed to HandAttackButtonStatus, so EnableCurrentWeaponBtn can
    /// restore it. It starts true, which means the hand button.
    /// </summary>
    bool weaponbtnState = true;

	public Text objText;

    public GameObject joystick;

   public GameObject health;

    public GameObject scoreImage;
    public GameObject touchpad;

    /// <summary>
    /// Both are cleared in Start and read in FinishDialogue to decide whether the level completes
    /// or fails once a dialogue closes.
    /// </summary>
    public static bool Islevelend;
    public static bool IslevelFail;

    /// <summary>
    /// FinishDialogue sets this vehicle's Rigidbody drag to 0 when it is assigned.
    /// </summary>
    public static GameObject PlayerVeh;

    public GameObject OffscreenPointer;

    public GameObject OffscreenPointer1;
    public GameObject OffscreenPointer2;


    #region Fight Mode Attributes

    [Header("Fight Mode")]
    public static bool isAttack;

    public static bool fireGun;

    public static bool reloadGun;

    public GameObject targetIcon;

    public Texture2D CrosshairTexture;

    #endregion

    public SimpleJoystick mJoystick;

    #region Bool Attributes

    [Header("Bools")]
	public static bool isReset = false;
	public static bool isTutorialShown = false;
	public static bool isReverse = false;
	public static bool isAccel = false;
	public static bool isLeft = false;
	public static bool isRight = false;
	public static bool isBrakePressed = false;
    
	public static bool seatbelt = false;
	public static bool leftindi = false;
	public static bool rightindi = false;
    public bool isCountdownTime = false;
    public bool isNormalTime = false;

    #endregion

    #region Number Attributes

    [Header("Numbers")]
	public UIWidget TutorialContainer;
	/// <summary>
	/// Steering input for the vehicle. In button mode it stays within -1..1; in tilt mode it is the
	/// scaled accelerometer reading, which is not clamped here.
	/// </summary>
	public static float steerPressedTime = 0;
	public static float accelPressedTime = 0;
	public static float reversePressedTime = 0;
	public static float brakePressedTime = 0;
	/// <summary>
	/// Seconds left on the level countdown, shown in timerLabel by FixedUpdate.
	/// </summary>
	public static float time = 0;
    public static float SpeedMultiplier = 2.6f;
    public int stuntScore = 0;
    /// <summary>
    /// Step added to steerPressedTime on each fixed update while a steer button is held.
    /// </summary>
    private float factor = 0.025f;
    #endregion

   #region Sprite Attributes

    [Header("Sprites")]
	public UISprite rpmSprite;

    public Slider healthBar;

	#endregion

    #region Widget Attributes

    [Header("Widgets")]
	public UIWidget msgPanel;

    #endregion

    #region Label Attributes

    [Header("Labels")]
    public Text timerLabel;
    public Text instructionText;
    public Text cashLbl, curScoreLbl, totalScoreLbl;

    #endregion
 
    #region Button Attributes

    [Header("Buttons")]
	public GameObject pauseBtn;
    public GameObject leftSteerBtn;
    public GameObject rightSteerBtn;
	public GameObject btnFwdDrive;
	public GameObject btnRwdDrive;

    public GameObject driveEnterBtn;
    public GameObject driveExitBtn;

    public Image actionBtn;
    
    public Sprite handSprite;
    public Sprite fireSprite;

    public GameObject respawnBtn;
    public GameObject grappleBtn;
    public GameObject jumpBtn;

    #endregion

    #region Other GameObject Attributes

    [Header("Other GameObjects")]
	public GameObject vehicleControl_Panel;
    
    public GameObject playerControls_Buttons;
    public GameObject Score_Panel;

    public GameObject FlyOnBtn;
    public GameObject FlyOffBtn;



    public GameObject WeaponBtn;

    public GameObject AttackHandBtn;
    public GameObject AttackFireBtn;

    public GameObject civilianDeathMsg;

    public GameObject airEffect;

    public GameObject mouseStick;
    public GameObject movementPanel;

    public GameObject playerControls_Panel;
   
    #endregion

	[Header("Other")]
    public SteeringWheel steeringWheel;
    public bool isFlyMode;

    /// <summary>
    /// Start halves this source's volume and OnDestroy doubles it, so 1.0 becomes 0.5 during the
    /// level and 1.0 again afterwards.
    /// </summary>
    AudioSource soundManagerAudio;

    public GameObject crossHairs;
    public GameObject healthPanel;
    public GameObject OutOfCoinsPanel;

    public GameObject ObjectivesPanel;
    public Text objectiveText;

    public UnityVirtualButton thumb;

    private Vector3 ObjPos;

    /// <summary>
    /// Registration happens here and again in OnEnable and Start, so the manager points at this HUD
    /// whether it is first created or re-enabled.
    /// </summary>
    void Awake(){
		SingeltonBase<SubMenusManager>.Instance.SetHud (this.gameObject);
    }

    public void OnEnable()
    {
        SingeltonBase<SubMenusManager>.Instance.SetHud(this.gameObject); 
        // Clears the fight flags on every enable, so an attack held when the HUD was hidden does
        // not carry over.
        isAttack = false;
        fireGun = false;
        reloadGun = false;

    }

    void OnDisable()
    {

    }

	public void Set_HealthBar(float health)
	{
        // Halves the incoming value, so a health of 100 puts the slider at 50.
        healthBar.value= (health / 2f);
	}
    /// <summary>
    /// Hides the pointer only when it is currently active, so repeated calls do no extra work.
    /// NoOffscreen1 and NoOffscreen2 do the same for the other two pointers.
    /// </summary>
    public void NoOffscreen()
    {

        if (OffscreenPointer && OffscreenPointer.activeInHierarchy == true)
        {
            OffscreenPointer.SetActive(false);
        }
       
    }

    public void NoOffscreen1()
    {
        if (OffscreenPointer1.activeInHierarchy == true)
        {
            OffscreenPointer1.SetActive(false);
        }
    }

    public void NoOffscreen2()
    {

        if (OffscreenPointer2 && OffscreenPointer2.activeInHierarchy == true)
        {
            OffscreenPointer2.SetActive(false);

        }

    }

    /// <summary>
    /// Shows the pointer if needed, then moves it in its parent's local space, keeping its z, turns
    /// it by angle degrees about z and applies the alpha. This pointer is coloured through a uGUI
    /// Image; pointers 1 and 2 use UITexture.
    /// </summary>
    public void setOffscreen(Vector2 OffPos, float angle, float alpha)
    {
        if (OffscreenPointer)
        {
            if (OffscreenPointer.activeInHierarchy == false)
            {
                OffscreenPointer.SetActive(true);
            }
            OffscreenPointer.transform.localPosition = new Vector3(OffPos.x, OffPos.y, OffscreenPointer.transform.localPosition.z);
            OffscreenPointer.transform.localEulerAngles = new Vector3(0, 0, angle);
            
       
     OffscreenPointer.GetComponent<Image>().color = new Color(255, 255, 255, alpha); 
        }
    } 
    public void setOffscreen1(Vector2 OffPos, float angle, float alpha)
    {
        if (OffscreenPointer1)
        {
            if (OffscreenPointer1.activeInHierarchy == false)
            {
                OffscreenPointer1.SetActive(true);
            }
            OffscreenPointer1.transform.localPosition = new Vector3(OffPos.x, OffPos.y, OffscreenPointer1.transform.localPosition.z);
            OffscreenPointer1.transform.localEulerAngles = new Vector3(0, 0, angle);
            OffscreenPointer1.GetComponent<UITexture>().color = new Color(255, 255, 255, alpha);
        }
    }
    
    public void setOffscreen2(Vector2 OffPos, float angle, float alpha)
    {
        if (OffscreenPointer2)
        {
            if (OffscreenPointer2.activeInHierarchy == false)
            {
                OffscreenPointer2.SetActive(true);
            }
            OffscreenPointer2.transform.localPosition = new Vector3(OffPos.x, OffPos.y, OffscreenPointer2.transform.localPosition.z);
            OffscreenPointer2.transform.localEulerAngles = new Vector3(0, 0, angle);
            OffscreenPointer2.GetComponent<UITexture>().color = new Color(255, 255, 255, alpha);
        }
    }
	void Start ()
    {
        // The interstitial ad is requested only when starting level 1.
        if (UserPrefs.currentLevel == 1)
        {
            SingeltonBase<AdsManager>.Instance.ShowInterstitialOnLevelStart();
        }

        // The crosshair starts invisible and is made visible again by EnableCRS when a gun is
        // selected.
        CrossHairRender.color = new Color(CrossHairRender.color.r, CrossHairRender.color.g, CrossHairRender.color.b, 0f);
        cash.text = ""+UserPrefs.totalCoins;
        GameManager.canChange = false;
        GameplayScript.hasended = false;
        Islevelend = false;
        IslevelFail = false;
        UserPrefs.islevelStart = true;

        // Every sixth level (6, 12, 18 and so on) turns ShowCategory off; level 7 gives 7 % 6 = 1
        // and turns it on.
        if(UserPrefs.currentLevel % 6 == 0)
        {
            UserPrefs.ShowCategory = false;
        }
        else
        {
            UserPrefs.ShowCategory = true;
        }
        
        SingeltonBase<GameManager>.Instance.CPShown = false;

       SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelStart:Level" + UserPrefs.currentLevel);
       SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "indoor", "Episode" + UserPrefs.currentEpisode, "Level"+UserPrefs.currentLevel, 0);

		// Resets the held-button flags and timers, because as statics they would otherwise keep
		// values from the previous level.
		isBrakePressed = false;
		isReverse = false;
		isAccel = false;
		isLeft = false;
		isRight = false;
		steerPressedTime = 0;
		accelPressedTime = 0;
		brakePressedTime = 0;
        isReset = false;
        SingeltonBase<SubMenusManager> .Instance.SetHud (this.gameObject);


        // Other scripts, and OnPressFly here, reach this HUD through gameplayScript.hudListner,
        // which is set at this point.
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner = this;

        if(GameObject.Find("SoundManager"))
        {
            soundManagerAudio = GameObject.Find("SoundManager").GetComponent<AudioSource>();

            // Halved only when a SoundManager object exists; OnDestroy checks the same reference
            // before doubling it back.
            soundManagerAudio.volume /= 2f;
        }

        // Levels 1 to 3 start with the grapple button off.
        if(UserPrefs.currentLevel <= 3)
        {
            GrappleBtn_Status(false);
        }

        // Any saved weapon above 0 gets the fire sprite; 0 gets the hand sprite.
        if(UserPrefs.selectedWeapon > 0)
        {
            actionBtn.sprite = fireSprite;
        }
        else
        {
            actionBtn.sprite = handSprite;
        }

        // Both drive buttons start hidden until Enable_DriveBtn finds a vehicle in range.
        Disable_DriveBtn();
    }

    void OnDestroy()
    {
        if (soundManagerAudio)
        {
            soundManagerAudio.volume *= 2f;
        }
    }

	void LateUpdate()
 {
        // Refreshed every frame from totalCash. The separate cash label shows totalCoins and is
        // updated only by Start, addCoins and subtractCoins.
        cashLbl.text = "" + UserPrefs.totalCash;
	}

    /// <summary>
    /// Time.deltaTime inside FixedUpdate is the fixed step. While Time.timeScale is 0 FixedUpdate
    /// is not called at all, so both countdowns and the steering pause along with the game.
    /// </summary>
    void FixedUpdate()
    {
        if(startBombCountdown)
        {
            bombtime -= Time.deltaTime;
            if(timerText)
            {
                // Shows whole minutes and remaining seconds. For example, 75.4 s gives "1 : 15".
                // The seconds are floored too, so 59.6 s shows "0 : 59".
                timerText.text = string.Format("{0:0} : {1:00}", Mathf.Floor(bombtime / 60), Mathf.Floor(bombtime % 60));
            }
            

            // Reaching zero only writes a log message here; the flag stays set.
            if (bombtime <= 0)
            {
                Debug.LogError("PLAY CUT SCENE");
            }
        }

        if (isCountdownTime)
        {
            // For example, StartCountdownTimer(90) first shows "1 : 30".
            time = time - Time.deltaTime;
            timerLabel.text = string.Format("{0:0} : {1:00}", Mathf.Floor(time / 60), Mathf.Floor(time % 60));
            if (time <= 0)
            {
                // The flag is cleared before TimeOutHandling is called, so the timeout fires only
                // once.
                isCountdownTime = false;
                SingeltonBase<GameManager>.Instance.gameplayScript.TimeOutHandling();
                timerLabel.gameObject.SetActive(false);
            }
                
        }

        // Mode 2 is the button steering. Each fixed step that a side is held moves
        // steerPressedTime by factor (0.025), up to a full lock of 1 after 40 steps; releasing
        // both sides centres it again.
        if (UserPrefs.accelerometerFactor == 2)
        {
            if (isLeft)
            {
                steerPressedTime = Mathf.Max(steerPressedTime - factor, -1f);
            }
            else if (isRight)
            {
                steerPressedTime = Mathf.Min(steerPressedTime + factor, 1f);
            }
            else
            {
                steerPressedTime = 0;
            }
        }
        // Mode 0 reads the steering wheel and mode 1 reads the device tilt. Mode 2 was handled
        // above, and no other value touches steerPressedTime here.
        if (UserPrefs.accelerometerFactor == 0)
        {
            steerPressedTime = steeringWheel.GetInput();
        }
        else if (UserPrefs.accelerometerFactor == 1)
        {
           
                // Dead zone: acceleration.x * 2 must fall outside ±0.4, which means |x| > 0.2. x =
                // 0.3 gives 0.45, while x = 0.15 gives 0. Just past the edge the output jumps from
                // 0 to about 0.3.
                if ((Input.acceleration.x * 2.0f) < -0.4f || (Input.acceleration.x * 2.0f) > 0.4f)
                {
                    steerPressedTime = (Input.acceleration.x * 1.5f);

                }
                else
                {
                    steerPressedTime = 0;
                }
            
        }

        // If neither attack button is visible, for example because one was hidden while held,
        // isAttack is cleared so a missed release cannot leave attacking stuck on.
        if (!(AttackHandBtn.activeSelf || AttackFireBtn.activeSelf))
        {
            isAttack = false;
        }
    }

    /// <summary>
    /// Only sets the state; FixedUpdate does the counting and the timeout.
    /// </summary>
    public void StartCountdownTimer(float t)
    {
        time = t;
        if (timerLabel)
        {
            timerLabel.gameObject.SetActive(true);
        }
        isCountdownTime = true;
    }

    public void StopCountdownTimer()
    {
        if (timerLabel)
        {
            timerLabel.gameObject.SetActive(false);
        }
        // Stops without calling TimeOutHandling and leaves time at 100.
        time = 100f;

        isCountdownTime = false;
    }

    public void onPress_SuperJump()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.SuperJump();
    }

    #region Press & Release Attack Handling
    /// <summary>
    /// Handles the Press_Attack.
    /// </summary>
    public void press_Attack()
	{
        // isAttack is set even without a weapon. With a weapon, the camera switches to shooting
        // mode, its pitch is limited to 0..30 and IK auto-rotation is turned on; none of those
        // settings are undone in release_Attack.
        isAttack = true;
        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.ikControl.hasWeapon)
        {
            var playerCamera = SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>();
            playerCamera.ShootingCamera_Status(true);
            playerCamera.yMinLimit = 0;
            playerCamera.yMaxLimit = 30;
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.ikControl.autoRotate = true;
        }
    }

	public void release_Attack()
	{
		isAttack = false;
	}
	#endregion

	#region Press & Release Reload Handling

	/// <summary>
	/// Handles the Press_reload.
	/// </summary>
	public void press_reload()
	{
		reloadGun = false;
	}

	public void release_reload()
	{
		reloadGun = false;
	}

    #endregion

	public void NextWeapon()
	{
        // On tutorial levels, switching weapon moves the hints from the Shoot step to the Fight
        // step.
        if (UserPrefs.currentLevel <= CentralVariables.TutorialsLevels)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HidePointers(TutorialManager.TutorialState.Shoot);
            SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HideHUD(TutorialManager.TutorialState.Shoot);

            SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HidePointers(TutorialManager.TutorialState.Fight);
            SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.ShowHUD(TutorialManager.TutorialState.Fight);

        } 

        // Afterwards currentWeapon 0 hides the crosshair and shows Wp1, while 1 and 2 show it with
        // Wp2 or Wp3. Any other index leaves the icon and crosshair unchanged. PreviousWeapon maps
        // the result the same way.
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().SelectNextWeapon();

        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 0)
        {
            DisableCRS();
            wpImage.sprite = Wp1;
        }
        else if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 1)
        {
            EnableCRS();
            wpImage.sprite = Wp2;
        }
        else if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 2)
        {
            EnableCRS();
            wpImage.sprite = Wp3;
        }

    }
    public void PreviousWeapon()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().SelectPreviousWeapon();

        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 0)
        {
            DisableCRS();
            wpImage.sprite = Wp1;
        }
        else if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 1)
        {
            EnableCRS();
            wpImage.sprite = Wp2;
        }
        else if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 2)
        {
            EnableCRS();
            wpImage.sprite = Wp3;
        }

    }
    /// <summary>
    /// Works only while the player is in a car. The button is hidden for 5 seconds as a cooldown
    /// and comes back only if the player is still driving by then.
    /// </summary>
    public void onPressRespawn()
    {
        if(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.RespawnPlayerVehicle();
            respawnBtn.SetActive(false);
            StartCoroutine(RespawnBtnEnableHandling());
        }
    }

    IEnumerator RespawnBtnEnableHandling()
    {        
        yield return new WaitForSeconds(5f);
        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar)
        {
            respawnBtn.SetActive(true);
        }
    }

    #region Instruction Text Attributes & Actions

	public void EnableInstruction()
	{
		instructionText.gameObject.SetActive (true);
	}
    /// <summary>
    /// time is in seconds; 0 or less leaves the text up until DisableInstruction is called. Invoke
    /// looks the method up by its string name, so renaming DisableInstruction would silently stop
    /// the auto-hide.
    /// </summary>
    public void EnableInstruction(int time)
    {
        instructionText.gameObject.SetActive(true);
        if(time > 0)
        Invoke("DisableInstruction", time);
    }
    public void DisableInstruction()
	{
		instructionText.gameObject.SetActive (false);
	}

	public void SetInstructionText(string msg)
	{
        instructionText.text = msg;
	}

    #endregion

    #region Buttons Attributes & Actions

	public void onClickPauseButton()
	{
        // Presses outside the GAMEPLAY state are ignored.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY)
        {
            return;
        }

        // Joystick values are zeroed before pausing, so movement does not resume in a held
        // direction after unpausing.
        mJoystick.DisableJoystickValues();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSED);

    }
	/// <summary>
	/// The press/release pairs below only set static flags. isLeft and isRight feed the button
	/// steering in FixedUpdate, and the rest are read outside this class.
	/// </summary>
	public void onPressAccelerateForward()
	{
		isAccel = true;

    }
	public void onReleaseAccelerateForward()
	{
		isAccel = false;
    }
	public void onPressBrake()
	{
		isBrakePressed = true;

    }
	public void onReleaseBrake()
	{
		isBrakePressed = false;
    }
	public void onPressTurnLeft()
	{
		isLeft = true;

    }
	public void onReleaseTurnLeft()
	{
		isLeft = false;
    }
	public void onPressTurnRight()
	{
		isRight = true;

    }
	public void onReleaseTurnRight()
	{
		isRight = false;
    }

    #endregion

    public void OnPressFly(bool flyMode)
    {
        SingeltonBase<SoundManager>.Instance.JetPackSoundStatus(flyMode);

        // Releases the joystick first, so a direction held while toggling flight does not keep
        // driving the player.
        mJoystick.OnPointerUpManual();
        mJoystick.DisableJoystickValues();

        isFlyMode = flyMode;

       
        Debug.Log("Fly " + isFlyMode);
        if (!this.isFlyMode)
        {
            // Leaving flight levels the player's x and z rotation over 0.5 s. After the tutorial
            // levels, the grapple button returns only when weapon 0 is selected.
            iTween.RotateTo(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player, iTween.Hash("x", 0f, "z", 0f, "time", 0.5f));

            if(UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
            {
                if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.fightHandlerScript.currentWeapon == 0)
                {
                    GrappleBtn_Status(true);
                }
            }

        }
        else
        {
            if (UserPrefs.currentLevel>CentralVariables.TutorialsLevels)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
                GrappleBtn_Status(false);
            }
            else
            {
                // During tutorials, turning flight on advances the tutorial to the Touchpad step
                // and hides the FlyON hint.
                SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.NextTutorial(TutorialManager.TutorialState.Touchpad);

                SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.HideHUD(TutorialManager.TutorialState.FlyON);
            }
        }


        // Whichever way the toggle went, the mode is passed to the controller, player input is
        // re-enabled and the shooting camera is turned off.
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<ThirdPersonUserControl>().EnableFlyMode(isFlyMode);
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.PlayerInputControls_Status(true);
        SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().ShootingCamera_Status(false);
    }

    public void airEffect_Status(bool val)
    {
        airEffect.SetActive(val);
    }

    public void OnPressBuyHealth()
    {
        // Freezes the game while the purchase panel is open; every exit path below must set
        // timeScale back to 1.
        Time.timeScale = 0f;
        DebugNew.LogError("BuyHealth");
        healthPanel.SetActive(true);       
    }

    public void OnPressBuyHealthYes()
    {
        // Costs 500 of totalCash and heals by 10. With 499 the health panel is swapped for the
        // out-of-coins panel and time stays frozen until DisableOutOfCoins.
        if (UserPrefs.totalCash >= 500)
        {
            UserPrefs.totalCash -= 500;
            UserPrefs.Save();
            healthPanel.SetActive(false);

            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Opsive.ThirdPersonController.CharacterHealth>().IncreaseHealth(10f);
            Time.timeScale = 1f;
        }
        else
        {
            healthPanel.SetActive(false);
            OutOfCoinsPanel.SetActive(true);
        }
    }

    public void GrappleBtn_Status(bool val)
    {
    }

    public void flyBtn_Status(bool val)
    {

    }

    public void DisableOutOfCoins()
    {
        OutOfCoinsPanel.SetActive(false);
        Time.timeScale = 1f;
    }

    public void OnPressBuyHealthNo()
    {
        Time.timeScale = 1f;
        healthPanel.SetActive(false);
    }

    #region Drive Attributes & Actions

	public void onPressDriveButton()
	{
		// The static inTriggerPlayer_VehicleScript is the vehicle the player is standing by; if it
		// is null the press does nothing.
		if (VehiclesHandler.inTriggerPlayer_VehicleScript)
		{
			if (!VehiclesHandler.inTriggerPlayer_VehicleScript.inCar)
			{
                // Getting in: the weapon selection is reset and the player runs to the car.
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.fightHandlerScript.ResetSelectedWeapon();

                VehiclesHandler.inTriggerPlayer_VehicleScript.RunTowardCar();
            }
			else
			{
                // Stepping out on the last tutorial level during the DriveOut step ends the
                // training with a level complete.
                if (UserPrefs.currentLevel == CentralVariables.TutorialsLevels && SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.tutorialState == TutorialManager.TutorialState.DriveOut)
                {
                    SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.ShowTutorialMessageBox("Great Job! You have Completed the training");
                    SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
                }

                VehiclesHandler.inTriggerPlayer_VehicleScript.StepOutCar ();
				// The on-foot buttons come back after 2 s of scaled time through a string-named
				// Invoke, so they stay hidden while the game is paused.
				Invoke ("EnablePlrCTRL", 2.0f);
                Disable_DriveBtn();

				// The two maps are hidden only when both are assigned.
				if (SingeltonBase<GameManager>.Instance.gameplayScript.map1 && SingeltonBase<GameManager>.Instance.gameplayScript.map2)
				{
					SingeltonBase<GameManager>.Instance.gameplayScript.map1.SetActive (false);
					SingeltonBase<GameManager>.Instance.gameplayScript.map2.SetActive (false);
				}
			}
		}
	}

	void EnablePlrCTRL()
	{
		playerControls_Buttons.SetActive (true);
	}

	#endregion



	void updateLabelAlpha(float alpha)
	{
		msgPanel.alpha = alpha;
	}

	#region Change Controls Handling

	/// <summary>
	/// Mode 0 shows the wheel, mode 1 (tilt) shows no steering control and mode 2 shows the left
	/// and right buttons. Any other value changes nothing. An exception, such as a missing
	/// reference, is swallowed and skips the remaining steps of that branch.
	/// </summary>
	public void changecontrols()
	{
		try
		{
            if (UserPrefs.accelerometerFactor == 0)
            {
                leftSteerBtn.SetActive(false);
                rightSteerBtn.SetActive(false);
                steeringWheel.gameObject.SetActive(true);
            }
            else if (UserPrefs.accelerometerFactor == 1)
            {
                leftSteerBtn.SetActive(false);
                rightSteerBtn.SetActive(false);
                steeringWheel.gameObject.SetActive(false);
            }
            else if (UserPrefs.accelerometerFactor == 2)
            {
                leftSteerBtn.SetActive(true);
                rightSteerBtn.SetActive(true);
                steeringWheel.gameObject.SetActive(false);
            }

        }
        catch(System.Exception)
		{
		}
	}

	#endregion

	#region Vehicle Controls Handling
	/// <summary>
	/// Enables the vehicle controls.
	/// </summary>
	public void Enable_VehicleControls()
	{
		// Hides the on-foot controls and target cursor before showing the vehicle panel. The
		// reverse is Enable_PlayerControls.
		mouseStick.SetActive (false);
		movementPanel.SetActive (false);

		playerControls_Buttons.SetActive (false);

        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.ikControl.TargetCursor_Status(false);

        vehicleControl_Panel.SetActive (true);

       
    }

    public void OnPressObjectiveBtn()
    {
        // The game is frozen until OnPressObjectiveOK sets timeScale back to 1.
        Time.timeScale = 0f;
        // currentLevel is 1-based, so level 1 reads objectives[0]. The level must be at least 1
        // and within the array.
        objectiveText.text = InstructionTextContainer.objectives[UserPrefs.currentLevel -1];

        ObjectivesPanel.SetActive(true);
    }

    public void OnPressObjectiveOK()
    {
        ObjectivesPanel.SetActive(false);
        objectiveText.text = string.Empty;

        Time.timeScale = 1f;

    }

	/// <summary>
	/// Enables the player controls.
	/// </summary>
	public IEnumerator Enable_PlayerControls()
	{  	
		// Must be started with StartCoroutine. The vehicle panel goes away at once, and the
		// on-foot controls return 2 s later.
		vehicleControl_Panel.SetActive (false);
        
        yield return new WaitForSeconds(2.0f);

        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.ikControl.TargetCursor_Status(true);

        mouseStick.SetActive(true);
        movementPanel.SetActive(true);

        playerControls_Panel.SetActive(true);

    }

	#endregion

    public void ChangeHandBtn(bool isGun, bool isFist)
    {
        // isGun wins when both are true, and both false changes nothing. The saved selectedWeapon
        // is what Start uses to pick the sprite on the next level.
        if (isGun)
        {
            actionBtn.sprite = fireSprite;
            UserPrefs.selectedWeapon = 1;
        }
        else if (isFist)
        {
            actionBtn.sprite = handSprite;
            UserPrefs.selectedWeapon = 0;
        }
    }

    public  void OnClickNextGunBtn()
    {
    }

    #region Drive Button
    public void Enable_DriveBtn()
    {
        // Nothing is shown while gameplayScript forbids driving. Otherwise enter or exit is chosen
        // by whether the nearby vehicle reports inCar.
        if (!SingeltonBase<GameManager>.Instance.gameplayScript.CanPlayerDriveCar)
        {
            return;
        }

        if(VehiclesHandler.inTriggerPlayer_VehicleScript && driveEnterBtn && driveExitBtn)
        {
            if(!VehiclesHandler.inTriggerPlayer_VehicleScript.inCar)
            {
                driveEnterBtn.SetActive(true);
                driveExitBtn.SetActive(false);

                if (UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
                {
                    // After the tutorial levels, the button's first child object is hidden.
                    driveEnterBtn.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            else
            {
                driveEnterBtn.SetActive(false);   
                driveExitBtn.SetActive(true);

                if (UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
                {
                    driveExitBtn.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }

    public void Disable_DriveBtn()
    {
        if (driveEnterBtn)
        {
            driveEnterBtn.SetActive(false);
        }
        if (driveExitBtn)
        {
            driveExitBtn.SetActive(false);
        }
    }

    #endregion

    #region Old Drive Panel
    public void disableDriveButtonPanel(){
		driveBtnPanel.SetActive (false);
	}

	public void enableDriveButtonPanel(){
		driveBtnPanel.SetActive (true);
	}

    #endregion

    public void JumpBtn_Status(bool val)
    {
        jumpBtn.SetActive(val);
    }


    public void EnableTargetIcon()
    {
        targetIcon.SetActive(true);
	}

    public void DisableTargetIcon()
    {
      
    }

    public void Set_TotalScore(int score)
	{
        totalScoreLbl.text = score.ToString();
    }

    public void Set_CurScore(int score)
    {
        curScoreLbl.text = score.ToString();
    }

   public void Handle_CivilianDeathMsg(bool val)
    {
        civilianDeathMsg.SetActive(val);
    }

    /// <summary>
    /// Exactly one of the two attack buttons ends up visible, and the choice is kept for
    /// EnableCurrentWeaponBtn.
    /// </summary>
    public void HandAttackButtonStatus(bool val)
    {
        if (val)
        {
            AttackFireBtn.SetActive(false);
            AttackHandBtn.SetActive(true);
        }
        else
        {
            AttackHandBtn.SetActive(false);
            AttackFireBtn.SetActive(true); 
        }
        weaponbtnState = val;
    }

    public void EnableCurrentWeaponBtn()
    {
        HandAttackButtonStatus(weaponbtnState);
    }

    /// <summary>
    /// Hides both buttons without touching weaponbtnState, so EnableCurrentWeaponBtn can bring back
    /// the same one.
    /// </summary>
    public void DisableWeaponBtns()
    {
        AttackHandBtn.SetActive(false);
        AttackFireBtn.SetActive(false);
    }

    public void enableBribeButton(){
		bribeButton.SetActive (true);
	}

	public void disableBribeButton(){
		bribeButton.SetActive (false);
	}

	public void disableBribePanel(){
		bribePanel.SetActive (false);
    }

    /// <summary>
    /// Stores the gangster so ZZnextDialogue and FinishDialogue can reach it. Every entry in
    /// hudItems is hidden until FinishDialogue shows them again.
    /// </summary>
    public void activateDialogue(BribeGangster gangScript)
    {
        finishBtn.SetActive(false);
        gangsterScript = gangScript;
        dialoguePanel.SetActive(true);
        bribeButton.SetActive(false);

        if(tutorialPanel)
        {
            tutorialPanel.SetActive(false);
        }

        for (int i = 0; i < hudItems.Length; i++)
        {
            hudItems[i].SetActive(false);
        }

    }

    public void FinishDialogue()
    {

        // Any active phone call is disconnected before the dialogue panel closes.
        if(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PhoneCallBehaviour>().isOnCall)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PhoneCallBehaviour>().DisconnectPhoneCall();
        }


        dialoguePanel.SetActive(false);
       
        for (int i = 0; i < hudItems.Length; i++)
        {
            hudItems[i].SetActive(true);
        }


    

        // Runs the cut-scene steps and deactivates the gangster object only when that object also
        // carries a Camera component.
        if (gangsterScript && gangsterScript.gameObject.GetComponent<Camera>())
        {
            gangsterScript.gameObject.GetComponent<CutSceneCamera>().enableCar();
            gangsterScript.gameObject.GetComponent<CutSceneCamera>().NextScene();

            gangsterScript.gameObject.SetActive(false);
            
        }

        if(PlayerVeh)
        {
            PlayerVeh.GetComponent<Rigidbody>().drag = 0f;

        }

        // The two flags are checked independently, so if both are set both the complete and the
        // fail sequences are started. The fail path first sets timeScale back to 1.
        if (Islevelend)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
        }
        if (IslevelFail)
        {
            Time.timeScale = 1;
            SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
        }

    }
    /// <summary>
    /// Calls talk on the gangster stored by activateDialogue or assigned in the Inspector.
    /// </summary>
    public void ZZnextDialogue()
    {
        gangsterScript.talk();
    }

    public void turnOnTapToContinue()
    {
        tapToContinueTxt.SetActive(true);
    }

    public void turnOffTapToContinue()
    {
        tapToContinueTxt.SetActive(false);
    }

    public void deactivateNextButton(){
		nextbtn.SetActive (false);
	}

	public void activateFinishButton(){
        // Schedules FinishDialogue 2 s later in scaled time via a string-named Invoke.
        Invoke("FinishDialogue", 2.0f);
    }

	public void speakDialogue(string words){
		dialogueText.text = words;
	}

	/// <summary>
	/// Shows the objective's parent if it is hidden. With no objText assigned, the whole objectives
	/// panel is hidden instead.
	/// </summary>
	public void setObjectivesText(string objectiveTxt){
		if (objText != null)
        {
            if (objText.transform.parent.gameObject.activeSelf == false)
            {
               objText.transform.parent.gameObject.SetActive(true);
            }
            objText.text = objectiveTxt;
		}

		else if (objText == null){
			deactivateObjectivesPanel();
        }
    }

    public void enablePunchButton(){
		AttackHandBtn.SetActive (true);
	}

    public void enableDistancePanel(){
		if (distancePanel) {
			distancePanel.SetActive (true);
		}
    }

    public void updateDistanceText(float value){
		if (distanceText) {
			// Mathf.Round rounds halves to the even number, so 12.5 shows "Distance 12" and 13.5
			// shows "Distance 14".
			distanceText.text = "Distance " + Mathf.Round(value);
		}
    }

    public void DisableBombButton(){
		bombButton.SetActive (false);
    }

    public void enableBombButton(){
		bombButton.SetActive (true);
    }

    public void plantBomb(){
		// Up to three SelectNextWeapon calls cycle the selection toward weapon 0 before planting.
		// For example, with weapon 1 selected among three, 1 goes to 2 and then to 0, and the
		// third check is skipped.
		if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PlayerFightHandler>().currentWeapon != 0)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PlayerFightHandler>().SelectNextWeapon();
        }

        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PlayerFightHandler>().currentWeapon != 0)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PlayerFightHandler>().SelectNextWeapon();
        }

        if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PlayerFightHandler>().currentWeapon != 0)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.GetComponent<PlayerFightHandler>().SelectNextWeapon();
        }

        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.PlantBomb();
        // The countdown display starts 1.2 s after planting, in scaled time.
        Invoke("startTimer", 1.2f);
    }
    
    public void startTimer(){
		if (timerPanel != null && timerPanel.activeInHierarchy == false) {
			timerPanel.SetActive (true);
		}
		// bombtime is not reset here, so the countdown continues from its current value.
		startBombCountdown = true;
    }

    /// <summary>
    /// Only index x is switched on and the others keep their state, so call disableAllImages first
    /// to show a single image. An x outside the array changes nothing.
    /// </summary>
    public void activateImage(int x){
		for (int i = 0; i < DialogueImages.Length; i++) {
			if (i == x) {
				DialogueImages [i].SetActive (true);
			}
		}
    }

    public void disableAllImages(){
		foreach (GameObject go in DialogueImages) {
			go.SetActive (false);
		}
    }

    /// <summary>
    /// Changes the stored coin total and its label but does not call UserPrefs.Save.
    /// </summary>
    public void addCoins(int amount){
		UserPrefs.totalCoins += amount;
		cash.text = "" + UserPrefs.totalCoins;
    }

    public void subtractCoins(int amount){
		UserPrefs.totalCoins -= amount;
		cash.text = "" + UserPrefs.totalCoins;
    }

    public int coins(){
		return UserPrefs.totalCoins;
    }

    public void activateObjectivesPanel(){
        if (ParentObjectivesPanel)
        {
            ParentObjectivesPanel.SetActive(true);
        }
    }

    public void deactivateObjectivesPanel(){
        if (ParentObjectivesPanel)
        {
            ParentObjectivesPanel.SetActive(false);
        }
    }
}
