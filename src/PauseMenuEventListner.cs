using UnityEngine;

/// <summary>
/// Pause popup: it freezes play while open and offers resume, settings or home.
/// </summary>
public class PauseMenuEventListner : MonoBehaviour {

	void Start () {
		// As in the level-complete and crash popups, play is frozen behind the popup.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Opening the pause muted the music; it comes back only if sound is on in the settings.
	/// </summary>
	public void Resume() {
		Time.timeScale = 1f;
		if (UserPrefs.isSound) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
		}
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
	}

	/// <summary>
	/// The settings' close returns to PAUSED, which opens this popup again.
	/// </summary>
	public void Settings() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
	}

	public void Home() {
		Time.timeScale = 1f;
		UserPrefs.Save();
		SingeltonBase<SubMenusManager>.Instance.DestroyHud();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAYEXIT);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
	}
}
