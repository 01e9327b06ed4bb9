/*
 * Controls the level-selection screen: back, store and unlock-all actions, plus two independent
 * panel switchers. NextPanel and PreviousPanel flip between two fixed panels using currpanel.
 * LeftPanel and RightPanel step through the panels array with wraparound using currentPanel, and
 * slide the newly shown panel in with iTween. RefreshStatus hides the unlock-all button at 24
 * unlocked levels in the first episode entry, and picks the starting carousel panel from that same
 * count.
 */
using UnityEngine;

public class LevelSelectionMenuManager : MonoBehaviour
{
    public GameObject[] panels;
	public Transform scrollView;
	public UILabel coinsLabel;
	public GameObject unlockAllBtn;
	/// <summary>
	/// Carousel index into panels, used by LeftPanel and RightPanel; currpanel below is the
	/// separate two-panel toggle.
	/// </summary>
	private int currentPanel;
	private int currpanel;
	public GameObject LevelPanel1,LevelPanel2;
    public UIScrollView dragPanel;

	private int levelsPerPanel = 8;

	// Use this for initialization
	void Start ()
	{
		currpanel = 0;
		RefreshStatus ();
	}
	

	/// <summary>
	/// With only two panels, moving either way shows the other one, so both handlers toggle.
	/// </summary>
	public void NextPanel(){
	if(currpanel == 0){
		currpanel = 1;
			LevelPanel1.SetActive(false);
			LevelPanel2.SetActive(true);
		}else if(currpanel == 1){
			currpanel = 0;
			LevelPanel2.SetActive(false);
			LevelPanel1.SetActive(true);
		}
	}

	public void PreviousPanel(){

		if(currpanel == 0){
			currpanel = 1;
			LevelPanel1.SetActive(false);
			LevelPanel2.SetActive(true);
		}else if(currpanel == 1){
			currpanel = 0;
			LevelPanel2.SetActive(false);
			LevelPanel1.SetActive(true);
		}
	}

	public void RefreshStatus ()
	{
        if (UserPrefs.unlockLevelsArrays[0] == 24)
            unlockAllBtn.SetActive(false);
        //refresh the panels
        currentPanel = (UserPrefs.unlockLevelsArrays[0] - 1) / levelsPerPanel;
		
	}

	void Update ()
	{}

	public void Back ()
	{
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
        // Runs after the menu switch has been requested, so this screen is removed only once the
        // previous menu is asked for.
        Destroy(this.gameObject);
    }

    public void Shop ()
	{
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
	}

	public void UnlockAllLevels(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKALLLEVELS);
	}


    // Horizontal Scroll

    public void LeftPanel()
    {
        panels[currentPanel].SetActive(false);

        // Wraps left, so from panel 0 the index jumps to the last panel.
        currentPanel = currentPanel == 0 ? panels.Length - 1 : currentPanel - 1;

        panels[currentPanel].SetActive(true);
        panels[currentPanel].transform.localPosition = new Vector3(0, 0, 0);

        // MoveFrom starts the panel 700 local units to the left of the zeroed position set just
        // above, and eases it back to zero over 1.3 seconds.
        iTween.MoveFrom(panels[currentPanel], iTween.Hash(
                                                                  "x", -700, "time", 1.3f, "isLocal"
                                                                  , true
                                                                  ,
                                                                  "easeType",
                                                                  iTween.EaseType.easeOutCubic
                                                                  ));
    }

    public void RightPanel()
    {
        panels[currentPanel].SetActive(false);

        // Wraps right, so from the last panel the index returns to 0.
        currentPanel = currentPanel == panels.Length - 1 ? 0 : currentPanel + 1;

        panels[currentPanel].SetActive(true);
        panels[currentPanel].transform.localPosition = new Vector3(0, 0, 0);

        // Mirrors LeftPanel, but the panel enters from 700 units to the right.
        iTween.MoveFrom(panels[currentPanel], iTween.Hash(
                                                                  "x", 700, "time", 1.3f, "isLocal"
                                                          , true
                                                          ,
                                                          "easeType",
                                                                  iTween.EaseType.easeOutCubic
                                                                  ));

    }



}
