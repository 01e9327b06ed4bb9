using UnityEngine;


/// <summary>
/// Unlocked-vehicle notice that closes itself.
/// </summary>
public class NewVehicleUnlockedListner : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickCross() {
		// The previous state is restored before this popup is destroyed.
		SingeltonBase<GameManager>.Instance.ChangeState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
		Destroy(this.gameObject);
	}
}
