/*
 * Shows one popup menu at a time. It destroys the current popup, then instantiates a prefab loaded
 * from Resources for the requested game state. Some states also mute sound through GameManager and
 * stop the vehicle sound first. It also caches the HUD object and shows, hides or destroys it. The
 * HUD comes from GameManager's gameplayScript, from SetHud or from a tag search. The object
 * survives scene loads, so these cached references are kept across scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class SubMenusManager : SingeltonBase<SubMenusManager>{
	   
    /// <summary>
    /// The single popup this manager tracks; every SwitchMenu call destroys it before choosing a
    /// replacement.
    /// </summary>
    GameObject currentPopup;
	GameObject steer;
    GameObject hud;
    HUDMenuEventListner hudScript;
	public SocialManager socialManager;

	// Use this for initialization
	void Start () {
		// Keeps the manager and its cached hud and popup references alive when a new scene loads.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        // Destroy runs before the switch, so states that open nothing (TWEETDAILOG and default)
        // still close the current popup. The field then keeps a destroyed object, which Unity
        // compares equal to null.
        Destroy(currentPopup);
        switch (currentGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
                // Level complete, crash, enjoy, rate-us and pause mute sound before their popup
                // appears. Of these, enjoy, rate-us and pause also stop the vehicle sound.
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
                // The "as GameObject" cast yields null if the path has no GameObject resource, and
                // Instantiate then throws instead of showing a popup.
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelComplete") as GameObject);
                break;
            case GameManager.GameState.CRASHED:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelCrashMenuNew") as GameObject);
                break;
            case GameManager.GameState.NEWVEHICLEUNLOCKED:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/NewVehicleUnlocked") as GameObject);
                break;
            case GameManager.GameState.OUTOFCOINS:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/OutOfCoins") as GameObject);
                break;
            case GameManager.GameState.LEVELOUTOFTIME:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelOutOfTime") as GameObject);
                break;
                case GameManager.GameState.UNLOCKMODES:
                  currentPopup = Instantiate(Resources.Load ("MenusNew/SubMenusNew/UnlockModes") as GameObject);
                break;


            case GameManager.GameState.LEVELENJOY:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
                SingeltonBase<SoundManager>.Instance.StopVehicleSound();
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelEnjoy") as GameObject);
                break;
            case GameManager.GameState.RATEUS:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
                SingeltonBase<SoundManager>.Instance.StopVehicleSound();
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelRateUs") as GameObject);
                break;
            case GameManager.GameState.LEVELSETTINGS:
                currentPopup = Instantiate(Resources.Load("MenusNew/LevelSettings") as GameObject);
                break;

             case GameManager.GameState.EPISODEUNLOCK:
                // EPISODEUNLOCK and LOCKEDLEVELUNLOCK load the same prefab, so nothing here tells
                // them apart.
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockLevelMenuNew") as GameObject);
                break;
			case GameManager.GameState.VEHICLEUNLOCK:
                // VEHICLEUNLOCK and the five CONFIRM upgrade states all instantiate the same
                // confirmation prefab. Any difference between them is not chosen in this method.
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation") as GameObject);
                break;
            case GameManager.GameState.STORE:
                    currentPopup = Instantiate(Resources.Load("MenusNew/StoreMenu") as GameObject);
				break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockAllLevelsPopup") as GameObject);
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockLevelMenuNew") as GameObject);
                break;

            case GameManager.GameState.PAUSED:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
                SingeltonBase<SoundManager>.Instance.StopVehicleSound();
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/PauseMenu") as GameObject);
                break;

            case GameManager.GameState.CONFIRMENGINEUPGRADE:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation") as GameObject);                
                break;
            case GameManager.GameState.CONFIRMSTEERINGUPGRADE:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation") as GameObject);
                break;
            case GameManager.GameState.CONFIRMBRAKESUPGRADE:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation") as GameObject);
                break;
            case GameManager.GameState.CONFIRMCOLORUPGRADE:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation") as GameObject);
                break;
            case GameManager.GameState.CONFIRMWHEELUPGRADE:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/VehicleUpgradeConfirmation") as GameObject);
                break;
            case GameManager.GameState.OUTOFCOINSWHEELUPGRADE:
                // Running out of coins during a wheel upgrade opens a coin-buying popup, not the
                // generic OutOfCoins one.
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelBuyCoin") as GameObject);
                break;
            case GameManager.GameState.UNLOCKALL:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/UnlockAllPopup") as GameObject);
                break;
                // TWEETDAILOG only closes the current popup and opens nothing new.
                case GameManager.GameState.TWEETDAILOG:
            	break;
            case GameManager.GameState.MODEUNLOCKED:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/ModeUnlocked") as GameObject);
				break;

            case GameManager.GameState.EPISODELOCKED:
                currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/EpisodeLocked") as GameObject);
                break; 

			case GameManager.GameState.NEWEPISODEUNLOCKED:
                    currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/NewEpisodeUnlocked") as GameObject);
                    break; 
			case GameManager.GameState.LEVELNOTUNLOCKED:
                    currentPopup = Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelNotUnLocked") as GameObject);
                    break;
            // Any unlisted state behaves like TWEETDAILOG: the old popup is destroyed and
            // currentPopup is left pointing at it.
            default:
                break;
        }
    }

	public void SetSocialManager(SocialManager scMan){
		socialManager = scMan;
	}

    public void DisableHud()
    {
			// With no cached HUD, this reads it from GameManager's gameplayScript, so
			// gameplayScript and its hudListner must be non-null here or this throws.
			if(hud == null)
			{
				   hud = SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.gameObject;
			}
					hud.SetActive(false);
    }

    public void SetHud(GameObject hudObject)
    {
        // Caches the listener component together with the object; hudObject must be non-null,
        // since GetComponent is called on it.
        hud = hudObject;
        hudScript = hud.GetComponent<HUDMenuEventListner>();
    }

    public void DestroyHud()
    {
        // Unity's bool conversion is false for null and for already destroyed objects. The field
        // is not cleared, but later null checks treat the destroyed HUD as missing and look it up
        // again.
        if (hud)
        {
            Destroy(hud);
        }
    }

    public void EnableHud()
    {
		// A cached HUD wins. Otherwise the gameplay listener's object is used, and only if that is
		// null is a tag search for "Hud" tried. gameplayScript itself must exist, because it is
		// dereferenced before either branch.
		if (hud == null && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner != null) {
						hud = SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.gameObject;
				} else if (hud == null) {
						hud = GameObject.FindGameObjectWithTag ("Hud");
				}
	
        // hudScript is always overwritten from gameplayScript, even when hud came from the tag
        // search, so it can be null here.
        hudScript = SingeltonBase<GameManager>.Instance.gameplayScript.hudListner;

        if (hudScript != null)
        {
            // The listener's OnEnable is invoked directly before the HUD object is reactivated.
            hudScript.OnEnable();

        }

        // If no cached, gameplay or tagged HUD was found, hud is still null and this call throws.
        hud.SetActive(true);
    }
    
    public void EnableBackground()
    {
        // Looked up by tag on every call rather than cached; if no such object exists, nothing
        // happens.
        GameObject background = GameObject.FindGameObjectWithTag("SubMenuBackground");
        if (background != null)
        {
            background.GetComponent<UITexture>().enabled = true;
            // Keeps x and y and sets z to 0, e.g. (3, 5, -10) becomes (3, 5, 0). This method only
            // enables the texture and never disables it.
            background.transform.position = new Vector3(background.transform.position.x, background.transform.position.y, 0);
        }
    }
}
