/*
 * Runs the coin store screen. Start writes a fixed price and coin amount into each of five package
 * label pairs and shows the player's coin total. Each package button sends a fixed product id to
 * InAppBilling through BuyPackage. The back button destroys the screen and returns to the state
 * that opened it.
 */
using UnityEngine;
using TSMC;

[System.Serializable]
public class CoinsDetail
{
    public UILabel PackageCoinslbl;
    public UILabel packageAmountlbl;
}

public class StoreMenuEventListner : MonoBehaviour {

    /// <summary>
    /// Start reads indexes 0 to 4, so at least five entries must be assigned, ordered from smallest
    /// package to largest.
    /// </summary>
    public CoinsDetail[] arrayOfCoins;
    public UILabel coinslbl;
	// Use this for initialization
	void Start ()
	{

        coinslbl.text = UserPrefs.totalCoins.ToString();

        arrayOfCoins[4].packageAmountlbl.GetComponent<UILabel>().text = "$19.99";
        arrayOfCoins[4].PackageCoinslbl.GetComponent<UILabel>().text = "300,000";

        arrayOfCoins[3].packageAmountlbl.GetComponent<UILabel>().text = "$9.99";
        arrayOfCoins[3].PackageCoinslbl.GetComponent<UILabel>().text = "125,000";

        arrayOfCoins[2].packageAmountlbl.GetComponent<UILabel>().text = "$4.99";
        arrayOfCoins[2].PackageCoinslbl.GetComponent<UILabel>().text = "50,000";

        arrayOfCoins[1].packageAmountlbl.GetComponent<UILabel>().text = "$1.99";
        arrayOfCoins[1].PackageCoinslbl.GetComponent<UILabel>().text = "20,000";

        arrayOfCoins[0].packageAmountlbl.GetComponent<UILabel>().text = "$0.99";
        arrayOfCoins[0].PackageCoinslbl.GetComponent<UILabel>().text = "5,000";
	}

	void OnDestroy(){
	}

	public void BackBtn ()
	{

		// Destroy is deferred to the end of the frame, so the unload and the state change below
		// still run.
		Destroy (gameObject);
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
	}

	public  void coinsPackage1Pressed ()
	{
		// Each button's product id decides what is bought; the label text set in Start does not.
		BuyPackage ("com.brilaro.driving.academy.reloaded.5000coins");
	}

	public  void coinsPackage2Pressed ()
	{
		BuyPackage ("com.brilaro.driving.academy.reloaded.20000coins");
	}

	public  void coinsPackage3Pressed ()
	{
		BuyPackage ("com.brilaro.driving.academy.reloaded.50000coins");
	}

	public  void bcoinsPackage4Pressed ()
	{
		BuyPackage ("com.brilaro.driving.academy.reloaded.125000coins");
	}

	public  void coinsPackage5Pressed ()
	{
		BuyPackage ("com.brilaro.driving.academy.reloaded.300000coins");
	}

	// The billing service's answer goes to GameManager, which adds the coins and shows the result.
	void BuyPackage (string package)
	{
		// The package is captured by the lambda, so the result is reported under the same id that
		// was requested.
		InAppBilling.Purchase (package, (paid, purchaseData, signature) =>
			SingeltonBase<GameManager>.Instance.PurchaseProductResult (package, paid, false, purchaseData, signature, null));
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame, so coins granted after a purchase appear without a call to
		// updateCoions.
		coinslbl.text =  UserPrefs.totalCoins.ToString ();
	}

	public void updateCoions ()
	{
		coinslbl.text =  UserPrefs.totalCoins.ToString ();
	}
}
