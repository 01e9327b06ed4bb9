/*
 * Drives one level button on the level-selection screen. The button's GameObject name must be its
 * 1-based level number, because every lookup parses it with int.Parse. On start it sets the stars
 * and the selected highlight, and hides the lock once the current episode has unlocked that level.
 * A click on a button tagged btnLevel records the level. An unlocked level becomes the current
 * level and advances the menu; a locked one moves the game to the locked-level-unlock state.
 */
using UnityEngine;
using Prime31;
using TSMC;

public class LevelSelectionMenuListnerNew : MonoBehaviour {

	public GameObject lockedSprite,SelectedSprite;
	/// <summary>
	/// Shared by all level buttons. Each button's Start resets it to -1, and a click stores the
	/// clicked level number.
	/// </summary>
	public  static int CurrentLevelClicked;
    public GameObject[] Stars= new GameObject[3]; 
	// Use this for initialization
	void Start () {
		CurrentLevelClicked=-1;
		RefreshStatus ();
		// The index is the name minus one, so a button named 3 reads starsAgainstLevel[2]. A value
		// of one or more lights all three stars.
		if (UserPrefs.starsAgainstLevel [int.Parse (this.gameObject.name) - 1] >= 1) {
            Stars[0].SetActive(true);
            Stars[1].SetActive(true);
            Stars[2].SetActive(true);
        } else {
            Stars[0].SetActive(false);
            Stars[1].SetActive(false);
            Stars[2].SetActive(false);
        }
		if(UserPrefs.currentLevel == int.Parse(this.gameObject.name)){
            SelectedSprite.SetActive(true);
        } else {
            SelectedSprite.SetActive(false);
        }
	}


	public void RefreshStatus(){
	
            // Episodes are 1-based, and the entry holds how many levels are unlocked: with 5
            // unlocked, buttons 1 to 5 lose their lock.
            if (UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] >= int.Parse(this.gameObject.name))
            {
                if (lockedSprite != null)
                {
                    lockedSprite.SetActive(false);

                }
            }
    }

	void OnClick(){
		if (this.gameObject.CompareTag ("btnLevel")) {
            CurrentLevelClicked = int.Parse(this.gameObject.name);
            if (UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] >= int.Parse(this.gameObject.name))
            {
                UserPrefs.currentLevel = int.Parse(this.gameObject.name);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelSelectionMenu:Level" + UserPrefs.currentLevel + ":Selected");
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
                SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
            }
            else
            {
                if (CurrentLevelClicked-1==UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
                {

                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);


                }
                else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);


                }

            }

        }
	}
}
