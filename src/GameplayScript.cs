/*
 * Central in-level controller that registers itself on the GameManager singleton, so checkpoints
 * and other scripts reach the HUD, player and vehicles through it. Start places the player and
 * camera at the level's start transforms, starts audio and traffic, and switches the game to
 * gameplay. killEnemy advances level cutscenes at fixed kill counts. LevelFailWithDelay and
 * LevelCompleteWithDelay schedule levelFail and levelComplete three seconds later, guarded by
 * islevelFailed and the static hasended. Inc_Score keeps the score between 0 and the level's
 * RequiredScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GameplayScript : MonoBehaviour  {

	[Header("Handlers")]
	public static bool hasended = false;
	public LevelsManager levelsManager;
	public LevelSpawnHandler levelSpawnHandler;
	 public TutorialManager tutorialManger;
    public NotificationsHandler notificationHandler;
	public HUDMenuEventListner hudListner;
	public CallSystem callSystem;

    [Header("Components")]
	public Canvas hudCanvas;
	public AudioListener CameraListener;
	public enum State {PLAYER, VEHICLE};
	public PlayerHandler playerHandler;
    public TrafficController trafficController;
    public PedistriansHandler pedistriansHandler;
	public NewGangsterHandler gangsterHandler;
	public VehiclesHandler vehiclesHandler;

    [Header("GameObjects")]
    public Camera mainCamera;
	public GameObject swipeScript;
	public GameObject blackImage;
	public GameObject roberiesSpawner;
	public GameObject PlrMat,MMcam;

    [Header("Int")]
    public int crashReason = 0;
    public int score;
    /// <summary>
    /// killEnemy compares this against fixed per-level counts but never changes it.
    /// </summary>
    public int enemiesKilled = 0;
	public int	civiliansDied=0;

    [Header("Bool")]
    public bool isLevelComplete = false;
    /// <summary>
    /// Cleared only in Start. It makes LevelFailWithDelay schedule levelFail once per level run.
    /// </summary>
    private bool islevelFailed = false;

    [HideInInspector]
    public int totalKillsPerLevel = 0 ;
    [HideInInspector]
    public bool isEmergency = false;
	private bool scoreLevelCompleteCalled;
	public bool isCutScene;
	public bool TestPhoneCallSequence;
	public GameObject currentStartPoint,currentDestination,currentCheckpoints,bikeToRob,carToRob,map1,map2,ArrowObj;
	/// <summary>
	/// Written by CheckPoint.OnEnable from each checkpoint's ForbidDriveInStart.
	/// </summary>
	public bool CanPlayerDriveCar = true;
	void OnEnable()
	{
		SingeltonBase<GameManager>.Instance .gameplayScript = this;
	}
	/// <summary>
	/// Registered in Awake, OnEnable and Start, so GameManager.gameplayScript points here whichever
	/// runs first. CheckPoint.OnEnable skips its work while it is still unset.
	/// </summary>
	void Awake()
	{
		SingeltonBase<GameManager>.Instance.gameplayScript = this;
	}

	public void EnableNextCheckPoint(){
		Debug.Log("Call To Next CheckPoint");
		levelSpawnHandler.CurrentLevelHandler.EnableNextCheckpoint();
	}
	void Start () {
		
        islevelFailed = false;
        SingeltonBase<GameManager>.Instance.gameplayScript = this;
		callSystem=GetComponent<CallSystem>();
		SingeltonBase<SoundManager>.Instance.GamePlayBgSound();
		SingeltonBase<SoundManager>.Instance.SetGamePlayEffectVolume(0.8f);
		// Level 3 starts with no traffic.
		if(UserPrefs.currentLevel!=3)
			trafficController.SetTraffic();
		
			// Player and camera poses come from the current LevelData's start transforms, so both
			// must be assigned.
			Transform startP = levelSpawnHandler.CurrentLevelData.StartPosition;
			Transform startCam = levelSpawnHandler.CurrentLevelData.startCamPosition;
			playerHandler.player.transform.position = startP.position;
			playerHandler.player.transform.rotation = startP.rotation;
			mainCamera.transform.position = startCam.position;
			mainCamera.transform.rotation = startCam.rotation;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
		
        // The robberies spawner is enabled only for levels above 25.
        if (UserPrefs.currentLevel > 25)
        {
            roberiesSpawner.SetActive(true);
        }
		if(TestPhoneCallSequence){
			TriggerPhoneCall(3f);
		}
			
	}

    /// <summary>
    /// Level 0 is rewritten as 1 so that levels[currentLevel - 1] stays in range. Levels 2 and 7
    /// use &gt;=, so every call at or past 2 or 5 kills calls NextCutScene again. Levels 15, 16 and
    /// 17 use ==, so each count fires once. For example, on level 15, 7 kills give the first
    /// cutscene and 12 give the second.
    /// </summary>
    public void killEnemy()
    {
        if(UserPrefs.currentLevel==0)
        UserPrefs.currentLevel=1;
        if(UserPrefs.currentLevel==2 && enemiesKilled>=2)
        {
             SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:BothGangstersKilled:Level"+UserPrefs.currentLevel);
            if( UserPrefs.currentLevel == 0 )
                UserPrefs.currentLevel = 1;
					levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();
        }
		if(UserPrefs.currentLevel==7 && enemiesKilled>=5)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:AllGangstersKilled:Level"+UserPrefs.currentLevel);
            if( UserPrefs.currentLevel == 0 )
                UserPrefs.currentLevel = 1;
					levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();
        }
		if(UserPrefs.currentLevel==15)
		{
			if(enemiesKilled==7)
			{ 
				levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();
			}
			if(enemiesKilled==12)
				levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();
		}
		if(UserPrefs.currentLevel==16)
		{
			if(enemiesKilled==7)
			{
				Debug.LogError("ALL ENEMIES KILLED");
				levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();
			}
		}
		if (UserPrefs.currentLevel == 17)
		{
			if (enemiesKilled == 5)
			{
				Debug.LogError("ALL OUTSIDE KILLED");
				levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();
			}
			if (enemiesKilled == 12)
			{
				Debug.LogError("ALL INSIDE KILLED");
				levelSpawnHandler.levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>().NextCutScene();

			}
		}
    }
	
	public void TriggerPhoneCall(float WaitTime=2f)
	{
    	StartCoroutine(callSystem.TriggerPhoneCallSequenceWithDelay(WaitTime));
    }
	public void OutofTime(){
		
		SingeltonBase<SubMenusManager>.Instance.DisableHud();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND,GameManager.GameState.LEVELOUTOFTIME);
	}

	/// <summary>
	/// The HUD, controls and camera are reset on every call, but only the first call per run
	/// schedules levelFail.
	/// </summary>
	public void LevelFailWithDelay()
	{
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.deactivateObjectivesPanel();
        SingeltonBase<SoundManager>.Instance.JetPackSoundStatus(false);
        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.PlayerInputControls_Status(true);
		SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().ShootingCamera_Status(false);
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Disable_DriveBtn();
        isEmergency = false;
		isLevelComplete = false;
		UserPrefs.levelcompleteTD = false;
		if (!islevelFailed)
        {
			islevelFailed = true;
			// Invoke finds the method by its name string, so renaming levelFail silently breaks
			// the failure screen.
			Invoke("levelFail", 3f);
		}
	}
	public void levelFail(){
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.deactivateObjectivesPanel();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelFail:Level"+UserPrefs.currentLevel);
		SingeltonBase<SubMenusManager>.Instance.DisableHud();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND,GameManager.GameState.CRASHED);
	}
	/// <summary>
	/// Not guarded, so each call schedules another levelComplete. The hasended check there lets
	/// only the first one proceed.
	/// </summary>
	public void LevelCompleteWithDelay()
	{
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.deactivateObjectivesPanel();
		if(GameObject.FindGameObjectWithTag("MiniMapCamera"))
		{
			GameObject.FindGameObjectWithTag("MiniMapCamera").SetActive(false);
		}
		ArrowObj.SetActive(false);
		FindObjectOfType<HUDMenuEventListner>().ObjectivesPanel.SetActive(false);
		// Looked up by name like levelFail, so this string must match the method name.
		Invoke("levelComplete", 3f);
	}
	public void levelComplete()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.deactivateObjectivesPanel();
        if (!GameplayScript.hasended)
        {
			GameplayScript.hasended = true;
        }
        else
        {
            return;
        }

		SingeltonBase<SoundManager>.Instance.JetPackSoundStatus(false);

		LevelsManager.isLevelStarted = false;

        SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelComplete:Level"+UserPrefs.currentLevel);

		Set_Stars();
		isLevelComplete = false;
		SingeltonBase<SubMenusManager>.Instance.DisableHud();
		// Saved after Set_Stars so the star count is persisted before the completion state is
		// shown.
		UserPrefs.Save();
		SingeltonBase<GameManager>.Instance .ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND, GameManager.GameState.LEVELCOMPLETE);
		
	}
	public void EnableHUD()
    {
        hudCanvas.enabled = true;
		SingeltonBase<SoundManager>.Instance.PlayVehicleSound();
	}
    public void DisableHUD()
    {
        hudCanvas.enabled = false;
		SingeltonBase<SoundManager>.Instance.StopVehicleSound();
	}

	private void Set_Stars()
    {
		// Levels are 1-based and the array is 0-based, so level 1 writes slot 0. Every completion
		// records 3 stars.
		UserPrefs.starsAgainstLevel[UserPrefs.currentLevel-1]=3;

    }
	/// <summary>
	/// Only levels 10 and 15 react to a timeout. They stop the level and schedule failure, and any
	/// other level does nothing.
	/// </summary>
	public void TimeOutHandling()
	{
		switch(UserPrefs.currentLevel)
		{
			case 10:
			LevelsManager.isLevelStarted=false;
			SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
			DisableScreenInstructionwithDelay();
			break;

			case 15:
			LevelsManager.isLevelStarted=false;
			SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
			DisableScreenInstructionwithDelay();
			break;
		}
	}
	public void DisableScreenInstructionwithDelay()
	{
		StartCoroutine(DisableScreenInstruction());
	}
	IEnumerator DisableScreenInstruction()
	{
		yield return new WaitForSeconds(5.0f);
	}

	/// <summary>
	/// Adds the change, floors the result at 0 and, outside cutscenes, caps it at RequiredScore.
	/// With RequiredScore 100, a score of 90 plus 25 gives 115, which is capped to 100. A score of
	/// 10 minus 30 gives -20, which becomes 0.
	/// </summary>
	public void Inc_Score(int _score)
	{
		if (UserPrefs.currentLevel != 1 && UserPrefs.currentLevel != 3)
        {
			if (score + _score >= levelSpawnHandler.CurrentLevelData.RequiredScore && !scoreLevelCompleteCalled)
			{
				scoreLevelCompleteCalled = true;

			}
        }
		score += _score;
		if (score < 0)
			score = 0;

		if (!isCutScene)
			if (score > SingeltonBase<GameManager>.Instance.gameplayScript.levelSpawnHandler.CurrentLevelData.RequiredScore)
				score = SingeltonBase<GameManager> .Instance.gameplayScript.levelSpawnHandler.CurrentLevelData.RequiredScore;
		// The HUD always receives the clamped value.
		hudListner.Set_CurScore(score);
	}
	/// <summary>
	/// These methods only forward to the matching HUD button toggles.
	/// </summary>
	public void activateBribe()
	{
		hudListner.enableBribeButton();
	}
	public void deactivateBribe()
	{
		hudListner.disableBribeButton();
	}
	public void enablePunch()
	{
		hudListner.enablePunchButton();
	}
}
