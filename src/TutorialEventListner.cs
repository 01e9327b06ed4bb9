using UnityEngine;

public class TutorialEventListner : MonoBehaviour {

    public bool finalTutorial;

	// Use this for initialization
	void Start () {
	    
	}

    // Update is called once per frame
    void Update () {
	
	}

    public void CallLastTutorial(){
    }
    /// <summary>
    /// On the final tutorial, restores normal time and the HUD before this object destroys itself.
    /// </summary>
    public void KillME(){
        if (finalTutorial) {
            Time.timeScale = 1;
            SingeltonBase<SubMenusManager>.Instance.EnableHud();
        }
        Destroy(gameObject);
    }
}
