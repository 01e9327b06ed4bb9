/*
 * Runs the loading screen between menus and gameplay. Awake registers this script with
 * GameManager, sets the loading flag, and forces music off. Start picks a background, mutes sound
 * and begins an async scene load. When the load finishes, OnSceneLoaded waits, restores sound if
 * enabled, switches to gameplay and destroys the screen. OnDestroy clears the loading flag again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using TSMC;

public class LoadingMenuEventListner : MonoBehaviour {

    public GameObject loadingObj, spinner, tapToStart, addMessage;
    public UISprite loadingBar;

    public GameObject[] loadingBg;
    public Transform[] loadingTxtPos;

    AsyncOperation async;

	void Awake(){
        SingeltonBase<GameManager>.Instance.LoadingScript = GetComponent<LoadingMenuEventListner>();
         UserPrefs.isloading = true;
        // Records that music was switched off here, so the settings screen can restore sound
        // later.
        if (UserPrefs.isMusic)
        {
            UserPrefs.isMusic = false;
            UserPrefs.isAudioDisabled = true;
        }
	}

	// Use this for initialization
	void Start () {
         
        SingeltonBase<AdsManager>.Instance.isLevelStart = true;
        // Even levels show the second background and odd levels the first; for example, level 4
        // shows loadingBg[1].
        if (UserPrefs.currentLevel % 2 == 0)
        {
            loadingBg[0].SetActive(false);
            loadingBg[1].SetActive(true);
        }
        else
        {
            loadingBg[0].SetActive(true);
            loadingBg[1].SetActive(false);
        }
        UserPrefs.isloading = true;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
        StartCoroutine("LoadingScene");
        if (UserPrefs.isIgnoreAds)
        {
            addMessage.SetActive(false);
        }
	}

    void OnDestroy (){
        StopAllCoroutines();
        UserPrefs.isloading = false;
    }

    private IEnumerator LoadingScene()
    {
     int episodeToLoad=UserPrefs.currentEpisode;
       
                // Only episode 1 maps to a scene. For other episodes async stays null, and
                // yielding null waits one frame before OnSceneLoaded starts.
                switch (episodeToLoad)
                {
                    case 1:
                        async = SceneManager.LoadSceneAsync("0_1Gangster_sim 3_new 1");
                        break;
                    default:
                        break;
			    }
   
        yield return async;
        StartCoroutine("OnSceneLoaded");
    }

    void FixedUpdate()
    {
    }

    private IEnumerator OnSceneLoaded()
    {
        // Holds the screen four seconds after loading before sound and gameplay resume.
        yield return new WaitForSeconds(4);
        if (UserPrefs.isSound)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
        }

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
         DebugNew.LogError("OnSceneLoaded");
        Destroy(gameObject);
    }

	public void Die(){
		Debug.Log ("Dying");

        if (UserPrefs.isSound)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
        }  
       
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.GAMEPLAY);
		// Gives the same resume as OnSceneLoaded without the wait. Destroying the parent also
		// removes this object, which triggers OnDestroy and clears the loading flag.
		Destroy (this.transform.parent.gameObject);
	}

   
}
