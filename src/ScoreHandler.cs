/*
 * Tallies the player's money, kills, pickups and destroyed cars. CheckStatus compares them with
 * the current level's entry in LevelsManager, reading entries at index currentLevel - 1. On a
 * match it calls LevelCompleteDelay, which freezes the player body once, guarded by
 * isLevelCompleted.
 */
using Opsive.ThirdPersonController;
using UnityEngine;

public class ScoreHandler : MonoBehaviour
{
	public int tutorialKills = 0;

	public int money;

	public int kills;

	public int pickups;

	public int carsDestroyed;

	public bool taskDone = false;

	public bool isLevelCompleted = false;

	public void CheckStatus()
	{
		// The levels manager is looked up in the scene if it is not already cached.
		if (SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager == null)
		{
			SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager = Object.FindObjectOfType<LevelsManager>();
		}
		// The first three goals apply only to GAMEPLAY levels of subtype RUN_AWAY. Each compares
		// one counter with the level's score; a TASK goal also needs taskDone. Level 19 is checked
		// last: 2 destroyed cars and 500 money complete it when no other goal matched.
		if (SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].type == LevelsManager.LevelItem.LevelType.GAMEPLAY && SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].subtype == LevelsManager.LevelItem.LevelSubtype.RUN_AWAY && SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].targettype == LevelsManager.LevelItem.TargetType.MONEY && money >= SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].score)
		{
			LevelCompleteDelay();
			DebugNew.LogError("Accomplished 1");
		}
		else if (SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].type == LevelsManager.LevelItem.LevelType.GAMEPLAY && SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].subtype == LevelsManager.LevelItem.LevelSubtype.RUN_AWAY && SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].targettype == LevelsManager.LevelItem.TargetType.TASK && pickups >= SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].score && taskDone)
		{
			LevelCompleteDelay();
			DebugNew.LogError("Accomplished 2");
		}
		else if (SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].type == LevelsManager.LevelItem.LevelType.GAMEPLAY && SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].subtype == LevelsManager.LevelItem.LevelSubtype.RUN_AWAY && SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].targettype == LevelsManager.LevelItem.TargetType.KILLS && kills >= SingeltonBase<GameManager>.Instance.gameplayScript.levelsManager.levels[UserPrefs.currentLevel - 1].score)
		{
			LevelCompleteDelay();
			DebugNew.LogError("Accomplished 3");
		}
		else if (UserPrefs.currentLevel == 19 && carsDestroyed >= 2 && money >= 500)
		{
			LevelCompleteDelay();
			DebugNew.LogError("Accomplished 4");
		}
	}

	/// <summary>
	/// isLevelCompleted is set first, so later calls do nothing even if freezing fails.
	/// </summary>
	private void LevelCompleteDelay()
	{
		if (!isLevelCompleted)
		{
			isLevelCompleted = true;
			// Disabling the controller and collider and making the rigidbody kinematic stops the
			// player moving. A missing component throws, and the remaining steps are skipped
			// silently.
			try
			{
				SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<RigidbodyCharacterController>().enabled = false;
				SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Collider>().enabled = false;
				SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.GetComponent<Rigidbody>().isKinematic = true;
			}
			catch (System.Exception)
			{
			}
		}
	}
}
