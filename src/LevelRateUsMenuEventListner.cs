using UnityEngine;

/// <summary>
/// Rate-us popup, opened by a yes in LevelEnjoy: rating opens the game's store page. Either answer
/// goes on to the level-complete popup, which GameManager then shows without asking again.
/// </summary>
public class LevelRateUsMenuEventListner : MonoBehaviour {

	/// <summary>
	/// Once rated, GameManager never asks again.
	/// </summary>
	public void onClickRate(){
		if (UserPrefs.isAmazonBuild) {
			Application.OpenURL("amzn://apps/android?p=" + Application.identifier);
		} else {
			Application.OpenURL("market://details?id=" + Application.identifier);
		}
		UserPrefs.isRatesUS = true;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELCOMPLETE);
	}

	public void onClickLater(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELCOMPLETE);
	}
}
