/*
 * A trigger volume that acts as one step in a level's chain of objectives. Whenever it is enabled,
 * it sets whether the player may drive and sends its objective text to the HUD. In Start it
 * detaches the listed objects, makes the direction pointer aim at it, and shows or hides the
 * tutorial box. When the player enters, or a vehicle does while isForVehicle is set, it applies
 * its HUD and object effects. On the first such entry it also runs the action for checkPointType
 * and then activates the next checkpoint. Other scripts are reached through the GameManager
 * singleton's gameplayScript, and the static PlayerHandler.isUniform links the ChangeUniform and
 * attack cases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	/// <summary>
	/// If both flags are set, both HUD calls run, DisableWPN first and then EnableWPN.
	/// </summary>
	public bool DisallowWeapon,AllowWeapon;
	public Rigidbody fence;
	/// <summary>
	/// Added to the HUD on every qualifying entry, because this step runs before the
	/// checkpointReached guard.
	/// </summary>
	public int coins;
    public Rigidbody CarRB;
    /// <summary>
    /// When set, CarRB is made kinematic on each qualifying entry.
    /// </summary>
    public bool exitCar;
    /// <summary>
    /// Activated after the first qualifying entry. NonHostageCP is used instead only for
    /// TakeHostage when the weapon index is still 0 at that point, and it is only consulted when
    /// NextCheckpoint is non-null.
    /// </summary>
    public CheckPoint NextCheckpoint,NonHostageCP;
	/// <summary>
	/// Start reads this from the parent transform, so a checkpoint has to sit under another object.
	/// </summary>
	private LevelHandler parentHandler;
	public CheckPointType checkPointType;

    /// <summary>
    /// Handled on every qualifying entry after the type switch. Empty arrays and null entries are
    /// skipped.
    /// </summary>
    public GameObject[] ObjectsToDisableOnTrigger,ObjectsToEnableOnTrigger;
    /// <summary>
    /// Keeps the object active after it is first reached. The BoxCollider is still disabled either
    /// way.
    /// </summary>
    public bool dontDisable ;
    /// <summary>
    /// When false, Start makes this checkpoint the pointer target, so the last checkpoint to start
    /// wins.
    /// </summary>
    public bool dontPoint;
    /// <summary>
    /// DisableWeapon calls PlayerFightHandler.DisableWeapon. DisablePlayer deactivates the player
    /// handler's object.
    /// </summary>
    public bool DisableWeapon,DisablePlayer;
     [Header ("Set In Case of Player Changing Unifrom by a Checkpoint")]
	public TextureName PlayerTextureToChange;
    [Header ("Objective Text For Next Checkpoint")]
	public string NextObjective=" Kuch kar bhi ly yaar";
    /// <summary>
    /// First-entry guard. Once it is true, the type switch and the next-checkpoint step are
    /// skipped.
    /// </summary>
    public bool checkpointReached;
    public bool HasObjective = true;
    public bool isForVehicle = true;
    [Header ("Enable if you want to forbid player from driving Car in Start")]
	public bool ForbidDriveInStart;
	public bool EnableWeapon;
	 
    public bool ShowTutorial;
    public string TutorialText;
    /// <summary>
    /// Only affects MakeGangstersAttack. When set, gangsters are roused only while
    /// PlayerHandler.isUniform is false, and the ChangeUniform case sets that flag to true.
    /// </summary>
    public bool AttackIfNoUniform = false;
    /// <summary>
    /// GangstersToAttack are roused by MakeGangstersAttack, told to raise their hands or hidden by
    /// TakeHostage, and hidden by MakeAttack. The WithoutThreat set is shown by MakeAttack and by
    /// TakeHostage on level 8.
    /// </summary>
    public GameObject[] GangstersToAttack,GangstersToAttackWithoutThreat;
    /// <summary>
    /// Moved to the scene root in Start, so deactivating this checkpoint no longer hides them or
    /// moves them with it.
    /// </summary>
    public GameObject[] noParentObject;
	/// <summary>
	/// Static cache shared by every checkpoint. Unity's overloaded null test treats a destroyed
	/// manager as false, so a later Start searches for it again.
	/// </summary>
	private static TutorialManager mTutorialManager=null;
    
    /// <summary>
    /// Turns the entering player's transform toward LookAtTgt. Vehicles are ignored.
    /// </summary>
    public bool isLookAt;
    public GameObject LookAtTgt;
    /// <summary>
    /// The ChangeUniform case puts this material on PlrMat's renderer. PlrMat falls back to
    /// gameplayScript.PlrMat when unassigned.
    /// </summary>
    public Material Uniform;
    public GameObject PlrMat;
    /// <summary>
    /// Schedules level completion on each qualifying entry, independent of checkPointType.
    /// </summary>
    public bool isLevelComplete;
    /// <summary>
    /// Enables EnableOnPointAttack and fully activates each non-null WithoutThreat gangster by
    /// turning on its fight handler, behavior tree, root motion and GangsterScript. It then hides
    /// GangstersToAttack and deactivates this checkpoint. For levels 5 to 8 it also logs an
    /// analytics event.
    /// </summary>
    public void MakeAttack(){
        if(UserPrefs.currentLevel==5 || UserPrefs.currentLevel==6 || UserPrefs.currentLevel==7 || UserPrefs.currentLevel==8)
            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:FrontGangstersAttack:Level"+UserPrefs.currentLevel);
        foreach(GameObject _enable in EnableOnPointAttack){
            _enable.SetActive(true);
        }
        foreach(GameObject obj in GangstersToAttackWithoutThreat){
            if(obj!=null){

        obj.SetActive(true);
        obj.GetComponent<GangsterFightHandler>().enabled=true;
        obj.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled=true;
        obj.GetComponent<Animator>().applyRootMotion=true;
        obj.GetComponent<GangsterScript>().enabled=true;
            }   
        }
        foreach(GameObject obj in GangstersToAttack){
            if(obj!=null)
        obj.SetActive(false);
        }
        // Deactivating the object ends any further trigger handling by this checkpoint.
        gameObject.SetActive(false);
    }
    public GameObject[] EnableOnPointAttack,DisableOnPointAttack;
	// Use this for initialization
	void Start () {
        foreach(GameObject obj in noParentObject){
            obj.transform.parent = null;
        }
        if(!dontPoint)
		PointTowards.target = this.transform;

		parentHandler = transform.parent.GetComponent<LevelHandler> ();
		// Only the first checkpoint to start, or the first after the cached manager is destroyed,
		// runs the search.
		if (!mTutorialManager)
			mTutorialManager = FindObjectOfType<TutorialManager> ();


		// Every checkpoint either shows its text or hides the box, so the one that starts last
		// decides what is visible.
		if (ShowTutorial)
			mTutorialManager.ShowTutorialMessageBox (TutorialText);
		else
			mTutorialManager.HideTutorialMessageBox ();
			
		
	}
    void OnEnable()
    {
		// Returns early while GameManager or its gameplayScript is not set yet, which also skips
		// the objective text.
		if (SingeltonBase<GameManager>.Instance != null &&  SingeltonBase<GameManager>.Instance.gameplayScript != null) {
			SingeltonBase<GameManager> .Instance.gameplayScript.CanPlayerDriveCar = !ForbidDriveInStart;
		} else {
			return;
		}

		if (HasObjective)
			SingeltonBase<GameManager> .Instance.gameplayScript.hudListner.setObjectivesText (NextObjective);

    }

    void OnCollisionEnter(Collision col)
    {
       

    }

    public bool donTrigger;
    void OnTriggerEnter(Collider col)
    {
        // On level 1, a player entering a Collect checkpoint plays the pose, schedules completion,
        // deactivates the object and returns. This skips donTrigger, the coins and every other
        // effect. Vehicle entries fall through to the normal path.
        if(UserPrefs.currentLevel == 1)
        {
            if(checkPointType==CheckPointType.Collect)
            {
                if (col.CompareTag("Player"))
                {
                    FindObjectOfType<GrappleAndClimbingAnimationHandler>().Plant_Bomb_Pose();
                    SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();
                    this.gameObject.SetActive(false);
                    return;
                }
                    
            }
        }
        // When set, everything except the level 1 Collect path is ignored.
        if(donTrigger)
            return;

        // Only the player, or a vehicle when isForVehicle is set, as for the effects below.
        if (DisableWeapon && (col.CompareTag("Player") || (col.CompareTag("Vehicle") && isForVehicle)))
        {
            FindObjectOfType<PlayerFightHandler>().DisableWeapon();
        }
    	// All effects below need the player, or a vehicle with isForVehicle set. Other colliders
    	// do nothing.
    	if (col.CompareTag("Player") || (col.CompareTag("Vehicle") && isForVehicle)) {
            
            if (DisablePlayer)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.gameObject.SetActive(false);
            }

            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.addCoins (coins);
			if (DisallowWeapon)
			{
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableWPN();
			}
			if (AllowWeapon)
			{
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.EnableWPN();
			}
            if(objToEnable)
            {
                objToEnable.SetActive(true);
            }
			if (isLevelComplete)
                SingeltonBase<GameManager>.Instance.gameplayScript.LevelCompleteWithDelay();

            if(isLookAt && col.CompareTag("Player"))
            {

                col.transform.LookAt(LookAtTgt.transform);

            }
            if (exitCar)
            {
                CarRB.isKinematic = true;
            }
            // After this block the collider is off, so repeated entry stops even when dontDisable
            // keeps the object active.
            if (!checkpointReached)
            {
                checkpointReached = true;
                GetComponent<BoxCollider>().enabled = false;
                if (!dontDisable)
                    gameObject.SetActive(false);

                switch (checkPointType)
                {
                    case CheckPointType.None:

                        if (UserPrefs.currentLevel == 2)
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:GunPicked:Level" + UserPrefs.currentLevel);

                        break;
                    // Plant_Bomb and ActivateNextPoint activate NextCheckpoint here and again
                    // after the switch. Repeating SetActive(true) has no further effect.
                    case CheckPointType.Plant_Bomb:
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.enableBombButton();
                        if (NextCheckpoint != null)
                        {
                            NextCheckpoint.gameObject.SetActive(true);
                        }
                        break;
                    case CheckPointType.ActivateNextPoint:

                        if (NextCheckpoint != null)
                        {
                            NextCheckpoint.gameObject.SetActive(true);
                        }
                        break;
                    // Forces the player out of the car and shows the drive and exit HUD. The
                    // entering collider's grandparent is expected to hold the vehicle Rigidbody,
                    // which is frozen for 1.5 seconds by stopKineCar.
                    case CheckPointType.exitCar:
                        SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript.StopnOut(true, false);
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.driveExitBtn.SetActive(true);
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.onPressDriveButton();
                        SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.ShowHud();
                        col.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
                        // The coroutine runs on the gameplay script, since this object is already
                        // inactive unless dontDisable is set.
                        SingeltonBase<GameManager>.Instance.gameplayScript.StartCoroutine(stopKineCar(col));
                        break;
                    // Same as exitCar, but the vehicle is left kinematic with no timed release.
                    case CheckPointType.exitCarKinematic:
                        SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript.StopnOut(true, false);
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.driveExitBtn.SetActive(true);
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.onPressDriveButton();
                        SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.ShowHud();
                        col.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
                        break;
                    case CheckPointType.HackComputer:
                        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.HackComputer();
                        break;
                    case CheckPointType.ChangeUniform:
                        if (!PlrMat)
                            PlrMat = SingeltonBase<GameManager>.Instance.gameplayScript.PlrMat;
                        PlrMat.GetComponent<Renderer>().material = Uniform;
                        SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.ChangeClothes(PlayerTextureToChange);
                        // Static flag read by the AttackIfNoUniform branch of MakeGangstersAttack
                        // in any checkpoint.
                        PlayerHandler.isUniform = true;

                        FindObjectOfType<GrappleAndClimbingAnimationHandler>().Plant_Bomb_Pose();
                        if (UserPrefs.currentLevel == 13 || UserPrefs.currentLevel ==14)
                            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.turnOnPoliceCap();
                        break;
                    case CheckPointType.IgniteFire:
                        FindObjectOfType<GrappleAndClimbingAnimationHandler>().Plant_Bomb_Pose();
                        break;
                    // Letting the fence stop being kinematic hands it to physics, so it can fall
                    // or be pushed.
                    case CheckPointType.Collect:
                        FindObjectOfType<GrappleAndClimbingAnimationHandler>().Plant_Bomb_Pose();
                        if (fence)
                        {
                            fence.isKinematic = false;
                        }
                        break;
                    // Advances the HUD weapon selection twice.
                    case CheckPointType.NoWep:

                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.NextWeapon();
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.NextWeapon();
                        break;
                    // With AttackIfNoUniform set, gangsters are roused only if the player has no
                    // uniform. Otherwise they are always roused. Rousing activates the object and
                    // enables its fight handler, behavior tree, root motion and GangsterScript.
                    case CheckPointType.MakeGangstersAttack:
                      if (UserPrefs.currentLevel == 7)
                         SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:EnteredFromBack:Level" + UserPrefs.currentLevel);
                         if(AttackIfNoUniform){
                             if(!PlayerHandler.isUniform){
                                    SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:NoUniformAttack:Level" + UserPrefs.currentLevel);
                                    
                                    foreach (GameObject item in GangstersToAttack)
                                    {
                                        if(!item.activeInHierarchy)
                                            item.SetActive(true);
                                   

                                     if(!item.GetComponent<GangsterScript>().enabled)
                                            item.GetComponent<GangsterScript>().enabled=true;

                                            item.GetComponent<GangsterFightHandler>().enabled=true;
                                            item.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled=true;
                                            item.GetComponent<Animator>().applyRootMotion=true;
                                    }
                             }
                         }else{
                        foreach (GameObject item in GangstersToAttack)
                        {
                            if(item!=null &&!item.activeInHierarchy)
                            item.SetActive(true);
                           item.GetComponent<GangsterFightHandler>().enabled=true;
                            item.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled=true;
                            item.GetComponent<Animator>().applyRootMotion=true;

                             if(!item.GetComponent<GangsterScript>().enabled)
                                            item.GetComponent<GangsterScript>().enabled=true;

                        }
                         }
                        
                        break;
                    // If the weapon index is 0, it first advances the HUD weapon. Outside level 8
                    // the gangsters get the HandUp animator trigger; on level 8 they are hidden
                    // and the WithoutThreat set is shown instead.
                    case CheckPointType.TakeHostage:
                        if (UserPrefs.currentLevel == 5)
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:EnteredFromBack:Level" + UserPrefs.currentLevel);
                        if(SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon==0)
                        {
                            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.NextWeapon();
                        }
                        
                        if (UserPrefs.currentLevel != 8)
                        {
                            foreach (GameObject item in GangstersToAttack)
                            {
                                item.GetComponent<Animator>().SetTrigger("HandUp");
                            }
                        }
                        else
                            {
                            foreach (GameObject item in GangstersToAttack)
                            {
                                if(item!=null)
                                    item.SetActive(false);
                                
                            }
                            foreach (GameObject item in GangstersToAttackWithoutThreat)
                            {
                               if(item!=null)
                                item.SetActive(true);
                            }
                            }
                        
                        break;
                }

                if (NextCheckpoint != null)
                {
                    // The weapon index is read again after the TakeHostage case has run. If it is
                    // still 0, NonHostageCP is activated instead of NextCheckpoint.
                    if (checkPointType == CheckPointType.TakeHostage && SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon==0)
                        NonHostageCP.gameObject.SetActive(true);
                    else
                        NextCheckpoint.gameObject.SetActive(true);
                }
            }
            if (EnableWeapon)
                FindObjectOfType<HUDMenuEventListner>().EnableCurrentWeaponBtn();

            if (ObjectsToDisableOnTrigger.Length > 0)
            {
                foreach (GameObject item in ObjectsToDisableOnTrigger)
                {
                    if(item)
                        item.SetActive(false);
                }
            }

            if (ObjectsToEnableOnTrigger.Length > 0)
            {
                foreach (GameObject item in ObjectsToEnableOnTrigger)
                {
                    if(item!=null)
                        item.SetActive(true);
                }
            }
                
        }

    }
    public GameObject objToEnable;
    /// <summary>
    /// Waits 1.5 seconds and then hands the same vehicle Rigidbody back to physics.
    /// </summary>
    IEnumerator stopKineCar(Collider col)
    {
        yield return new WaitForSeconds(1.5f);
        col.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
    }
}
