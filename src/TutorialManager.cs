/*
 * Runs the tutorial levels by switching HUD buttons, pointer hands and a message box on and off,
 * and records the current step in tutorialState. Start picks the setup from
 * UserPrefs.currentLevel: level 1 opens with the touchpad step, level 3 with the drive step, and
 * level 55 with the fight step. Level 2 only hides the weapon button after two seconds. Update
 * detects the touchpad swipe, and the Delay coroutines advance later steps after a pause by
 * calling ShowHUD, ShowPointers and NextTutorial to expose the next control. The show and hide
 * methods only toggle objects, so every object they use must be assigned.
 */
using Opsive.ThirdPersonController;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialManager : MonoBehaviour
{
    public TutorialState tutorialState;
    [Header("HUD items")]
    public GameObject TouchPad;
    public GameObject JoyStick;
    public GameObject FightBtn;
    public GameObject WeaponBtn;
    public GameObject FlyOnBtn;
    public GameObject FlyOffBtn;
    public GameObject DriveBtn;

    [Header("Tutorial MessageBox")]
    public GameObject MessageBox;
    public Text MessageText;


    [Header("Guide Hands")]
    public GameObject TouchPadHand;
    public GameObject JoystickPointer;
    public GameObject FightBtnPointer;
    public GameObject WeaponBtnPointer;
    public GameObject FireBtnPointer;


    [HideInInspector]
    public GameObject[] AmountOfGangster;

    public int KillAmount = 4;

    void hideWPN()
    {
        Debug.Log(1234);
        WeaponBtn.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log(1234);
        if (UserPrefs.currentLevel == 2)
        {
            // The button is hidden through Invoke rather than at once, so it stays visible for the
            // first two seconds of level 2.
            Invoke("hideWPN", 2);
        }
       

        if (UserPrefs.currentLevel == 1)
        {
            HideHUD();
            NextTutorial(TutorialState.Touchpad);
            ShowPointers(TutorialState.Touchpad);
            // Levels 1 and 3 both set this shared count to 3 before play starts.
            DisableJoystickTutorial.NumberOfItemToPick = 3;
        }
        else if (UserPrefs.currentLevel == 55)
        {
            HideHUD();
            ShowHUD(TutorialState.Joystick);
            ShowHUD( TutorialState.Fight);
            ShowPointers(TutorialState.Fight);
            NextTutorial(TutorialState.Fight);

            // This level needs at least one active Gangster-tagged object, because the first one
            // found becomes the static PointTowards target.
            AmountOfGangster = GameObject.FindGameObjectsWithTag("Gangster");
            PointTowards.target = AmountOfGangster[0].transform;
        }
        else if (UserPrefs.currentLevel == 3)
        {
            HideHUD();
            NextTutorial(TutorialState.DriveIn);
            ShowHUD(TutorialState.Joystick);
            DisableJoystickTutorial.NumberOfItemToPick = 3;
        }
        
    }


    /// <summary>
    /// The touchpad step of level 1 ends when the player swipes the touchpad (the camera's axes).
    /// </summary>
    void Update()
    {
        if (UserPrefs.currentLevel == 1 && tutorialState == TutorialState.Touchpad && (CnInputManager.GetAxis("Mouse X") != 0f || CnInputManager.GetAxis("Mouse Y") != 0f))
        {
            // Clearing the state first makes the condition false on the next frame, so a swipe
            // starts the follow-up coroutine only once.
            tutorialState = TutorialState.None;
            HidePointers(TutorialState.Touchpad);
            StartCoroutine(DelayFromTouchpadTutorial());
        }
    }

    /// <summary>
    /// This wait delays nothing for a caller unless that caller yields this coroutine from its own
    /// coroutine.
    /// </summary>
    public IEnumerator WaitForNextTutorial( float delay) // next tutirial will come after the this delay
    {
        yield return new WaitForSeconds(delay);
    }

    public void NextTutorial(TutorialState state)
    {
        tutorialState = state;
        // ShowHUD reacts only to Joystick, Fight and Shoot. The switch below adds the extras for
        // each step: it hides both fly buttons for Touchpad, Fight and DriveIn, and shows the
        // guide for Touchpad or Joystick.
        ShowHUD(state);
        switch (tutorialState)
        {
            case TutorialState.Touchpad:
                FlyOffBtn.SetActive(false);
                FlyOnBtn.SetActive(false);

                TouchPadHand.SetActive(true);
                break;
            case TutorialState.Joystick:            
                JoystickPointer.SetActive(true);
                break;
            case TutorialState.Fight:              
                FlyOffBtn.SetActive(false);
                FlyOnBtn.SetActive(false);
                break;
            case TutorialState.Shoot:
                break;
            case TutorialState.FlyON:
              
                break;
            case TutorialState.FlyOFF:
              
                break;
            case TutorialState.DriveIn:
                FlyOffBtn.SetActive(false);
                FlyOnBtn.SetActive(false);
                break;
            case TutorialState.Driving:
                break;
            case TutorialState.DriveOut:
                break;
        }
    }
    /// <summary>
    /// Hides the five action buttons but leaves the joystick and touchpad as they were.
    /// </summary>
    public void HideHUD()
    {
        FightBtn.SetActive(false);
        WeaponBtn.SetActive(false);
        FlyOnBtn.SetActive(false);
        FlyOffBtn.SetActive(false);
        DriveBtn.SetActive(false);
    }

    public void ShowHud()
    {
        // Shows the fight, weapon and drive buttons two seconds later, and only on levels above 2;
        // the fly buttons are not brought back.
        Invoke("ShowHUD1", 2f);
    }

    void ShowHUD1()
    {
        if (UserPrefs.currentLevel > 2)
        {
            FightBtn.SetActive(true);
            WeaponBtn.SetActive(true);
            DriveBtn.SetActive(true);

        }
    }
    /// <summary>
    /// Hides the one control tied to a step; steps without a case here, such as Touchpad or
    /// Driving, change nothing.
    /// </summary>
    public void HideHUD(TutorialState state)
    {
        switch (state)
        {
            case TutorialState.Joystick:
                JoyStick.SetActive(false);
                break;
            case TutorialState.Fight:
                FightBtn.SetActive(false);
                break;
            case TutorialState.Shoot:
                WeaponBtn.SetActive(false);
                break;
            case TutorialState.FlyON:
                FlyOnBtn.SetActive(false);
                break;
            case TutorialState.FlyOFF:
                FlyOffBtn.SetActive(false);
                break;
            case TutorialState.DriveIn:
                DriveBtn.SetActive(false);
                break;
        }
    }

    public void HidePointers(TutorialState state)
    {
        switch (state)
        {
            case TutorialState.Touchpad:
                TouchPadHand.SetActive(false);
                break;
            case TutorialState.Joystick:
                JoystickPointer.SetActive(false);
                break;
            case TutorialState.Fight:
                FightBtnPointer.SetActive(false);
                break;
            case TutorialState.Shoot:
                WeaponBtnPointer.SetActive(false);
                break;
            // For the fly steps the buttons themselves are hidden, as no fly pointer objects are
            // held.
            case TutorialState.FlyON:
                FlyOnBtn.SetActive(false);
                break;
            case TutorialState.FlyOFF:
                FlyOffBtn.SetActive(false);
                break;
        }
    }
   

    public void ShowPointers(TutorialState state)
    {
        switch (state)
        {
            case TutorialState.Touchpad:
                TouchPadHand.SetActive(true);
                break;
            case TutorialState.Joystick:
                JoystickPointer.SetActive(true);
                break;
            case TutorialState.Fight:
                FightBtnPointer.SetActive(true);
                break;
            // The shoot step guides two controls, so both the weapon and the fire pointers appear.
            case TutorialState.Shoot:
                WeaponBtnPointer.SetActive(true);
                FireBtnPointer.SetActive(true);
                break;
            case TutorialState.FlyON:
                FlyOnBtn.SetActive(true);
                break;
            case TutorialState.FlyOFF:
                FlyOffBtn.SetActive(true);
                break;
        }
    }

    // Show only these hud which needed for tutorial.
    public void ShowHUD(TutorialState state)
    {
        switch (state)
        {
            case TutorialState.Joystick:
                JoyStick.SetActive(true);
                break;
            case TutorialState.Fight:
                FightBtn.SetActive(true);
                break;
            case TutorialState.Shoot:
                WeaponBtn.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// None marks that no step is waiting for input; Update sets it when the touchpad step ends.
    /// </summary>
    public enum TutorialState
    {
        None,
        Touchpad,
        Joystick,
        Fight,
        Shoot,
        FlyON,
        FlyOFF,
        DriveIn,
        Driving,
        DriveOut
    }

    public void ShowTutorialMessageBox(string message)
    {
        MessageText.text = message;
        MessageBox.SetActive(true);
    }
    public void HideTutorialMessageBox()
    {
        MessageBox.SetActive(false);
    }

    #region Delays call back
    public IEnumerator DelayFromJoystickTutorial()
    {
        yield return new WaitForSeconds(1f);
        
        // Only the action buttons are hidden; a joystick shown earlier stays on.
        HideHUD();
    }
    public IEnumerator DelayFromTouchpadTutorial()
    {
        yield return new WaitForSeconds(1f);
        ShowHUD(TutorialState.Joystick);
        ShowPointers(TutorialState.Joystick);
        NextTutorial(TutorialState.Joystick);
        yield return new WaitForSeconds(1f);

        // One second after the joystick step starts, the Point3 child of the current level data is
        // activated.
        SingeltonBase<GameManager>.Instance.gameplayScript.levelSpawnHandler.CurrentLevelData.transform.FindChild("Point3").gameObject.SetActive(true);
    }
    public IEnumerator DelayFromFightTutorial()
    {
        yield return new WaitForSeconds(1f);
        // The whole action row is cleared before only the joystick and the weapon button come back
        // for the shoot step.
        HideHUD();
        HidePointers(TutorialState.Fight);
        ShowHUD(TutorialState.Joystick);
        ShowHUD(TutorialState.Shoot);
        ShowPointers(TutorialState.Shoot);

        NextTutorial(TutorialState.Shoot);
    }
    public IEnumerator DelayFromShootTutorial()
    {
        yield return new WaitForSeconds(2f);
        
    }

    public IEnumerator DelayFromFlyOnTutorial()
    {
        yield return new WaitForSeconds(2f);
        
    }

    public IEnumerator DelayFromDriveInTutorial()
    {
        yield return new WaitForSeconds(1f);
        // DriveOut has no case of its own in NextTutorial or ShowHUD, so this call only records
        // the step.
        NextTutorial(TutorialState.DriveOut);
    }
    #endregion
}
