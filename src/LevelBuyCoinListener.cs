/*
 * Answers a prompt to buy coins. The yes handler looks up the state GameManager was in before the
 * prompt, destroys the object tagged for that screen, unloads unused assets, and calls ChangeState
 * first with that earlier state and then with STORE, so the store opens from the matching screen.
 * The no handler only returns to the earlier state. Both play the button click sound through
 * ChangeState.
 */
using UnityEngine;

public class LevelBuyCoinListener : MonoBehaviour {
	public UILabel msgLabel;
	/// <summary>
	/// Amounts pair by index with the identifiers on the next line, five entries each: index 0 is
	/// 300000 coins and index 4 is 5000.
	/// </summary>
	int[] productIdentifiersAmount = new int[]{300000, 125000, 50000, 20000, 5000 };
	string[] productIdentifiers = new string[]{ "com.brilaro.driving.academy.reloaded.300000coins", "com.brilaro.driving.academy.reloaded.125000coins","com.brilaro.driving.academy.reloaded.50000coins","com.brilaro.driving.academy.reloaded.20000coins","com.brilaro.driving.academy.reloaded.5000coins"};


	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public void YesBtnOnBuyCoinClicked()
	{

		// GetPreviousGameState is read afresh in each condition. The first match wins, and any
		// state not listed falls to the last branch.
		if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.CRASHED)
		{

			// The crash and time-over branches remove this popup by its LevelBuyCoin tag. The menu
			// branches below remove the menu tagged for their own screen instead.
			Destroy (GameObject.FindGameObjectWithTag("LevelBuyCoin"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.CRASHED);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}


		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.TIMEOVER)
		{
			Destroy (GameObject.FindGameObjectWithTag("LevelBuyCoin"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.TIMEOVER);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}


		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.VEHICLESELECTIONMENU)
		{
			
			Destroy (GameObject.FindGameObjectWithTag("VehicleSelectionMenu"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.VEHICLESELECTIONMENU);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}


		else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.EPISODEMENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("EpisodeMenu"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.EPISODEMENU);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}



		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.MODESELECTIONMENU)
		{
			Destroy (GameObject.FindGameObjectWithTag("ModeSelectionMenu"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MODESELECTIONMENU);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
		else
		{


			// Unlisted states skip the asset unload and the call with the earlier state, and go
			// straight to STORE.
			Destroy(GameObject.FindGameObjectWithTag("LevelBuyCoin"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		}
	}

	public void NoBtnOnBuyCoin()
	{
		// Nothing is destroyed here; the earlier state is passed back as the new state.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}
}
