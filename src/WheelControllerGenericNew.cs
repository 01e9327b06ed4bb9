/*
 * Drives a level's end states through the game manager and submenu singletons: out of time,
 * failure, completion with level and episode unlocks, and revive. Start resets the shared static
 * flags, the time scale and the mistake count. Its other methods are called from outside, and each
 * one hides the HUD before changing the game state.
 */
using UnityEngine;


public class WheelControllerGenericNew : MonoBehaviour {

	public static bool isLevelFinished = false;
	HUDMenuEventListner hud;

	public static bool islevelCompleted = false;
	bool setLane = false;
	public static bool isFirstTime = false;



	public static bool checking = false;
    // Use this for initialization
    void Start (){
	        hud = SingeltonBase<GameManager>.Instance.gameplayScript.hudListner;
	        Time.timeScale = 1;
	        islevelCompleted = false;
	        isLevelFinished = false;
	        UserPrefs.mistakes = 0;

	    }


	public void OutofTime(){
        SingeltonBase<SubMenusManager>.Instance.DisableHud();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND, GameManager.GameState.LEVELOUTOFTIME);

	}

    public void levelFail()
    {
        UserPrefs.levelcompleteTD = false;
		SingeltonBase<SubMenusManager>.Instance.DisableHud();
        // On levels where (currentLevel + 1) is a multiple of 3, such as 2, 5 and 8, only the flag
        // and the HUD change; the others go on to the crashed state.
        if ((UserPrefs.currentLevel+1) % 3 == 0)
        {
        }
        else
        {
            levelFailReal();
        }

    }




    public void levelFailReal()
    {
        SingeltonBase<SubMenusManager>.Instance.DisableHud();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND, GameManager.GameState.CRASHED);
    }


    public void levelCompleteReal()
    {
        SingeltonBase<SubMenusManager>.Instance.DisableHud();
        UserPrefs.levelcompleteTD = true;

        // Unlocking happens only when the level just beaten is the highest unlocked one in the
        // current episode; episodes are numbered from 1.
        if (UserPrefs.currentLevel == UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
        {
			// Unlocks the next level up to level 14. Past that, it moves from episode 1 to episode
			// 2 and marks it unlocked.
			if (UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode -1] + 1 <= 14) {
				UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]++;
			} else if (UserPrefs.currentEpisode < 2) {
					UserPrefs.currentEpisode++;
					UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode - 1] = true;
					UserPrefs.isNewEpisodeUnlocked = true;
					UserPrefs.unlockedEpisodeNumber = UserPrefs.currentEpisode + 1;
			}
				
           
        }
    }

    public void levelComplete()
    {
        SingeltonBase<SubMenusManager>.Instance.DisableHud();
        UserPrefs.levelcompleteTD = true;

        // Both branches record the unlock. Only levels outside every third one also show the
        // completion state and save the preferences.
        if ((UserPrefs.currentLevel + 1) % 3 == 0)
        {
            levelCompleteReal();

        }
        else
        {
            levelCompleteReal();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND, GameManager.GameState.LEVELCOMPLETE);
            UserPrefs.Save();
        }
        
    }

    public void Revive() {
        isLevelFinished = false;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        SingeltonBase<SubMenusManager>.Instance.EnableHud();
        // Respawn destroys this object, so Revive must do its state changes first.
        Respawn();
    }

    public void Respawn()
    {
        Destroy(gameObject);

    }
}
