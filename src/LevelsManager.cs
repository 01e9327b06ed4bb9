/*
 * Holds the scene's list of levels and switches on only the one that matches the saved current
 * level. The manager registers itself with the gameplay script both on Start and on every enable,
 * so the gameplay script refers to this manager. Activating a level sets the static started flag.
 * After a short delay, the objective panel opens for levels above 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
    public Opsive.ThirdPersonController.CharacterRespawner CR;
    public PedistriansHandler PH;
    public MapHandler map;
    public static bool isLevelStarted = false;

    /// <summary>
    /// Inspector data for one level: the player position, the level's type, subtype and target
    /// type, the root object to activate, and a score.
    /// </summary>
    [System.Serializable]
    public class LevelItem
    {
        public Transform PlayerPosition;
        [SerializeField]
        public LevelType type;
        public LevelSubtype subtype;
        public TargetType targettype;
        public GameObject levelObject;
        public int score;
        public enum LevelSubtype
        {
            SHOOTING,
            DRIVING,
            RUN_AWAY
        }
        public enum TargetType
        {
            KILLS,
            MONEY , 
            TASK
        }
        public enum LevelType
        {
            TUTORIAL,
            GAMEPLAY
        }
    }
    public LevelItem[] levels;

    // Use this for initialization
    void Start()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager = this;
    }
    void OnEnable()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager = this;
    }

    public void ActivateNewLevel()
    {
        Debug.Log("CurrentLevel = " + UserPrefs.currentLevel);
        // currentLevel counts from 1 and the array from 0, so level 3 maps to levels[2], and every
        // other level object is switched off. When currentLevel is 0 or larger than the array,
        // every level is switched off and isLevelStarted stays unchanged.
        for (int i = 0; i < levels.Length; i++)
        {
            if (UserPrefs.currentLevel - 1 == i)
            {
                isLevelStarted = true;
                SetPlayer();
                levels[i].levelObject.SetActive(true);
            }
            else
            {
                levels[i].levelObject.SetActive(false);
            }
        }
    }
    void ShowPhoneSymbol()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.notificationHandler.ShowPhoneButton();
    }
    void SetPlayer()
    {
        this.StartCoroutine(SetPlayerRemaining());
    }

    IEnumerator SetPlayerRemaining()
    {
       
        // The three waits add up to 0.4 seconds before the objective button is pressed.
        yield return new WaitForSeconds(.1f);
        yield return new WaitForSeconds(.1f);
        yield return new WaitForSeconds(.2f);
        // Levels 1 to 4 open no objective panel here.
        if(UserPrefs.currentLevel > 4)
        {
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.OnPressObjectiveBtn();
        }
    }
}
