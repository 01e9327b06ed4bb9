/*
 * Quit popup: Yes exits the application, and No restores the paused state and removes the popup.
 */
using UnityEngine;

public class ConfirmationPopupHandler : MonoBehaviour {

	public void OnPressYes(){
				Application.Quit();
			}
			public void OnPressNo(){
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSED);
			Destroy(gameObject);
			}
}
