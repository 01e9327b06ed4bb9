using UnityEngine;

public class Lucia : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
        // Level 1 starts in the same state that scareLucia sets.
        if (UserPrefs.currentLevel == 1)
        {
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsTalking", false);
            anim.SetBool("IsScared", true);
        }
	}

	// Update is called once per frame
	void Update () {
		
	}
	 
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player") {
			// Turns the animator's transform toward the player, then switches to talking.
			anim.transform.LookAt (col.transform);
			talkingLucia ();
		}
	}
	//Changing the Lucia animation
	public void scareLucia(){
		// Each state method clears the other two bools, so exactly one stays true.
		anim.SetBool("IsIdle",false);
		anim.SetBool("IsTalking",false);
		anim.SetBool("IsScared",true);
	}
	//Changing the Lucia animation
	public void idleLucia(){
		anim.SetBool("IsTalking",false);
		anim.SetBool("IsScared",false);
		anim.SetBool("IsIdle",true);
	}
	//Changing the Lucia animation
	public void talkingLucia(){
		anim.SetBool("IsScared",false);
		anim.SetBool("IsIdle",false);
		anim.SetBool("IsTalking",true);
	}
}
