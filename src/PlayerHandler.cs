/*
 * Central component of the player character. At Start it caches the player's own components. Other
 * systems use it to switch between player input and AI navigation, to play the bribe, hack and
 * bomb-planting poses, and to toggle meshes, jetpack effects, the police cap and the money prop.
 * It also reacts to the world. Gangster triggers feed the bribe flow that bribe() completes,
 * building triggers swap camera scripts, and ground contact spawns a landing effect and can end
 * the cut scene. Animation events pass car entry and exit steps to the current vehicle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Opsive.ThirdPersonController;

public class PlayerHandler : MonoBehaviour
{
    // External Scripting References
    public bool isCorrectCar;
    public GameObject mainCamera;
    /// <summary>
    /// Static, so one value is shared by every instance; Start clears it and sets it only on level
    /// 9.
    /// </summary>
    public static bool isUniform;

    /// <summary>
    /// Set by the bribe trigger or by the parent of a backCollider or DialogueTrigger, read by
    /// bribe(), and cleared on every trigger exit.
    /// </summary>
    private BribeGangster bribeGangsterScript;
    public GameplayScript gamepscript;


    [Header("Components")]
    public ThirdPersonUserControl userControlScript;
    public ThirdPersonCharacter characterScript;
    public PlayerFightHandler fightHandlerScript;
    public HealthPlayer healthScript;
    public AICharacterControl aiControlScript;
    public PointTowards DirectionalArrow;
    public IKControl ikControl;
    public PhoneCallBehaviour PhoneBehaviour;
    public GrappleAndClimbingAnimationHandler animHandler;
    public CharacterClothHandler uniformHandler;

    public Rigidbody playerRigidbody;
    public UnityEngine.NavMeshAgent navMeshAgent;
    public UnityEngine.NavMeshObstacle navMeshObstacle;
    public CapsuleCollider playerCollider;

    [Header("Other")]
    public GameObject player;
    public GameObject[] playerMesh;
    public PlayerCamera playerCameraScript;
    public bool isControleable;
    public bool playerInCar;
    public bool playerIsAlive;

    /// <summary>
    /// any new script reference should declare above
    /// </summary>
    [Header("GameObjects")]
    public GameObject LeftJectPackEffect;
    public GameObject RightJectPackEffect;
    public GameObject LandingEffect;
    public GameObject BombPrefab;
    public GameObject MoneyPrefab;
    public GameObject Cap;

    // Use this for initialization
    void Start()
    {
        PlayerHandler.isUniform = false;
        if (UserPrefs.currentLevel == 9)
        {
            PlayerHandler.isUniform = true;
        }

        player = this.gameObject;

        // These GetComponent calls overwrite any inspector assignment, so the components must sit
        // on the player object itself.
        userControlScript = GetComponent<ThirdPersonUserControl>();
        animHandler = GetComponent<GrappleAndClimbingAnimationHandler>();
        characterScript = GetComponent<ThirdPersonCharacter>();

        fightHandlerScript = GetComponent<PlayerFightHandler>();
        healthScript = GetComponent<HealthPlayer>();
        aiControlScript = GetComponent<AICharacterControl>();

        ikControl = GetComponent<IKControl>();

        navMeshAgent = GetComponent<UnityEngine.NavMeshAgent>();
        navMeshObstacle = GetComponent<UnityEngine.NavMeshObstacle>();
        playerRigidbody = GetComponent<Rigidbody>();
        playerCollider = GetComponent<CapsuleCollider>();

        PhoneBehaviour = GetComponent<PhoneCallBehaviour>();

        uniformHandler = GetComponent<CharacterClothHandler>();
    }

    public void ToggleMoney(int x)
    {
        // Only 1 shows the money prop; any other value hides it.
        bool check = x == 1 ? true : false;
        if (MoneyPrefab)
        {
            MoneyPrefab.SetActive(check);
        }
    }

    public void GiveBribe()
    {
        animHandler.Give_Bribe_Pose();
    }

    public void HackComputer()
    {
        animHandler.Hacking_Pose();
    }

    public void PlantBomb()
    {
        animHandler.Plant_Bomb_Pose();
    }

    public void PlaceBomb()
    {

    }

    public void ChangeClothes(TextureName textureName)
    {
        uniformHandler.ChangeTexture(textureName);
    }

    /// <summary>
    /// Physics and control switch together. Passing false makes the rigidbody kinematic and turns
    /// off input, character, health, obstacle and collider. The AI controller and navmesh agent are
    /// switched off whichever value is passed.
    /// </summary>
    public void Components_Status(bool active)
    {
        userControlScript.enabled = active;
        characterScript.enabled = active;

        playerRigidbody.isKinematic = !active;
        healthScript.enabled = active;
        aiControlScript.enabled = false;
        navMeshAgent.enabled = false;
        navMeshObstacle.enabled = active;
        playerCollider.enabled = active;
    }

    /// <summary>
    /// Coroutine, so it has to be started with StartCoroutine. It stops the player before the wait,
    /// so the phone is answered from a standstill.
    /// </summary>
    public IEnumerator AttendCall(float WaitTime = 1f)
    {
        animHandler.StopPlayer();
        yield return new WaitForSeconds(WaitTime);
        PhoneBehaviour.AttendPhoneCall();
    }

    public IEnumerator DisconnectCall(float WaitTime = 0.4f)
    {
        yield return new WaitForSeconds(WaitTime);
    }

    /// <summary>
    /// Switches between player input and AI navigation, resetting melee mode and turning mode first
    /// in both directions. Returning control disables the AI, clears its target and switches to the
    /// obstacle. Giving control up enables the agent, hides the grapple button and turns off the
    /// shooting camera.
    /// </summary>
    public void PlayerInputControls_Status(bool check)
    {
        if (!aiControlScript)
        {
            aiControlScript = GetComponent<AICharacterControl>();
        }

        fightHandlerScript.HandleisMeleeFight(false);

        userControlScript.RotateNormally();//reset turning mode back to normal.

        if (check)
        {
            aiControlScript.enabled = false;
            userControlScript.enabled = true;
            aiControlScript.target = null;
            navMeshAgent.enabled = false;
            navMeshObstacle.enabled = true;
            isControleable = true;

            // The grapple button is offered only after the tutorial levels, outside fly mode, and
            // with weapon slot 0 selected.
            if (UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
            {
                if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.isFlyMode == false)
                {
                    if (fightHandlerScript.currentWeapon == 0)
                    {
                        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.GrappleBtn_Status(true);
                    }
                }
            }
        }
        else
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.GrappleBtn_Status(false);

            aiControlScript.enabled = true;
            userControlScript.enabled = false;

            navMeshAgent.enabled = true;
            navMeshObstacle.enabled = false;

            SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().ShootingCamera_Status(false);
            isControleable = false;
        }
    }

    /// <summary>
    /// Numbered animation events for getting into and out of cars. Every case acts on
    /// VehiclesHandler.inTriggerPlayer_VehicleScript, so that vehicle must be set before the
    /// animation fires. Cases 1 and 3 also hide or show the direction arrow, and unknown numbers
    /// are ignored.
    /// </summary>
    public void PlayerAnimEventListener(int i)
    {
        switch (i)
        {
            case 1:
                DirectionalArrow.gameObject.SetActive(false);
                VehiclesHandler.inTriggerPlayer_VehicleScript.CloseCarDoors(true, false);
                break;
            case 2:
                VehiclesHandler.inTriggerPlayer_VehicleScript.CloseCarDoors(true, false);
                break;
            case 3:
                DirectionalArrow.gameObject.SetActive(true);
                VehiclesHandler.inTriggerPlayer_VehicleScript.ReachedOutOfCar();
                break;
            case 4:
                VehiclesHandler.inTriggerPlayer_VehicleScript.ThrowDriverOutHandling();
                break;
            case 5:
                VehiclesHandler.inTriggerPlayer_VehicleScript.MoveInsideCar();
                break;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        // In fly mode after the tutorials, touching ground ends flying and spawns no landing
        // effect. In every other case, ground contact spawns the landing effect, and during a cut
        // scene it also starts the scene's ending.
        if (other.gameObject.tag == "Ground" && 
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.isFlyMode &&
            UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.OnPressFly(false);
        else if(other.gameObject.tag == "Ground")
        {
            Instantiate(LandingEffect , this.transform.position, Quaternion.identity);
            if (SingeltonBase<GameManager>.Instance.gameplayScript.isCutScene)
                StartCoroutine(EndOfCutScene());
        }
    }

    /// <summary>
    /// After 0.7 seconds, mutes gameplay effects, saves that the cut scene was shown, unloads
    /// unused assets, sets the loading state and starts loading the next scene.
    /// </summary>
    IEnumerator EndOfCutScene()
    {
        yield return new WaitForSeconds(.7f);
        SingeltonBase<SoundManager>.Instance.SetGamePlayEffectVolume(0);
        UserPrefs.isCutSceneShown = true;
        UserPrefs.Save();
        Resources.UnloadUnusedAssets();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
        this.StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene2(1.0f));
    }

    public void JectpackEffects(bool isRunning)
    {
        LeftJectPackEffect.SetActive(isRunning);
        RightJectPackEffect.SetActive(isRunning);
    }

    public void HandlePlayerMesh(bool val)
    {
        foreach (GameObject item in playerMesh)
        {
            item.SetActive(val);
        }
    }

    public void ResetPlayerRotation()
    {
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
    }

    public void SuperJump()
    {
        playerRigidbody.AddForce(Vector3.up * 20, ForceMode.Impulse);
    }

    void OnTriggerEnter(Collider gangster)
    {
        // On level 3, touching the trigger named FightPoint moves the tutorial to its shooting
        // step.
        if(gangster.name == "FightPoint" && UserPrefs.currentLevel == 3)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.NextTutorial(TutorialManager.TutorialState.Shoot);
        }
        // A gangster that can still be bribed is remembered, and the bribe button is shown.
        if (gangster.GetComponent<BribeGangster>() != null && gangster.GetComponent<BribeGangster>().isBribeable == true)
        {
            bribeGangsterScript = gangster.GetComponent<BribeGangster>();

            activateBribeBtn();
        }
        // The BribeGangster is taken from this collider's parent when it has one. Otherwise the
        // gangster found by the bribe check is used.
        if (gangster.tag == "backCollider")
        {
            if (gangster.transform.parent.GetComponent<BribeGangster>() != null)
            {
                bribeGangsterScript = gangster.transform.parent.GetComponent<BribeGangster>();
            }
            // A gangster that has not been bribed starts a fight.
            if (bribeGangsterScript.isBribed == false)
            {
                bribeGangsterScript.fight();
            }
        }
        if (gangster.tag == "DialogueTrigger")
        {
            if (gangster.transform.parent.GetComponent<BribeGangster>() != null)
            {
                bribeGangsterScript = gangster.transform.parent.GetComponent<BribeGangster>();
            }
            // The dialogue trigger is switched off after use, so each one starts its dialogue only
            // once.
            StartCoroutine(bribeGangsterScript.StartDialogue(.1f));
            gangster.gameObject.SetActive(false);
        }

        if (gangster.tag == "OfficeDoor")//animation triggers
        {
            gangster.GetComponent<Animator>().SetBool("openDoor", true);
        }
        // Inside a Building trigger the orbit camera replaces the player camera; OnTriggerExit
        // swaps them back.
        if (gangster.tag == "Building")
        {
            if(!mainCamera)
                mainCamera = Camera.main.gameObject;
            mainCamera.GetComponent<PlayerCamera>().enabled = false;
            mainCamera.GetComponent<ThirdPersonOrbitCam>().enabled = true;
        }
        
    }

    public void activateBribeBtn()
    {
        gamepscript.activateBribe();
    }

    /// <summary>
    /// Succeeds only when the amount is at least the gangster's price and no more than the player's
    /// coins. Example: with a price of 200 and 500 coins, offering 300 succeeds and subtracts 300;
    /// offering 150 fails and marks the gangster red; offering 600 does neither.
    /// </summary>
    public void bribe(int ammount)
    {
        int userMoney = ammount;
        if (userMoney >= bribeGangsterScript.bribeAmmount && userMoney <= SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.coins())
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:BribeSuccessful:Level" + UserPrefs.currentLevel);
            GiveBribe();
            bribeGangsterScript.red.SetActive(false);
            bribeGangsterScript.green.SetActive(true);
            bribeGangsterScript.isred = false;
            bribeGangsterScript.isBribed = true;
            bribeGangsterScript.isBribeable = false;

            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.subtractCoins(userMoney);
            bribeGangsterScript.gameObject.GetComponent<GangsterScript>().TakeMoney();


            // Only a gangster with a next checkpoint closes the bribe panel and reveals that
            // checkpoint.
            if (bribeGangsterScript.NextCheckpoint != null)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.disableBribePanel();
                bribeGangsterScript.NextCheckpoint.gameObject.SetActive(true);
            }

        }

        else if (userMoney < bribeGangsterScript.bribeAmmount)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:BribeFail:Level" + UserPrefs.currentLevel);
            bribeGangsterScript.red.SetActive(true);
            bribeGangsterScript.green.SetActive(false);
            bribeGangsterScript.isred = true;
        }

    }

    void OnTriggerExit(Collider gangster)
    {

        if (gangster.tag == "Building")
        {
            mainCamera.GetComponent<PlayerCamera>().enabled = true;
            mainCamera.GetComponent<ThirdPersonOrbitCam>().enabled = false;
        }
        // Every trigger exit, not only a gangster's, hides the bribe button and forgets the
        // remembered gangster. The gameplay script is looked up first if it is not yet assigned.
        if (!gamepscript)
            gamepscript = FindObjectOfType<GameplayScript>();
        gamepscript.deactivateBribe();
        bribeGangsterScript = null;
    }

    public void correctCar()
    {
        isCorrectCar = true;
    }

    public void incorrectCar()
    {
        isCorrectCar = false;
    }

    public void turnOnPoliceCap()
    {
        Cap.SetActive(true);
    }

}
