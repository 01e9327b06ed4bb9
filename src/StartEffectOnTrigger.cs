/*
 * Plays an effect object when the player enters this trigger and keeps it hidden until then.
 */
using UnityEngine;

public class StartEffectOnTrigger : MonoBehaviour {
    public GameObject effectToStart;
    public bool autoGetEffect = true;

    // Use this for initialization
    void Start () {
	    // By default the first child is the effect, so this needs at least one child.
	    if(autoGetEffect){
	        effectToStart = transform.GetChild(0).gameObject;
	    }
	    if(effectToStart){
	        effectToStart.SetActive(false);
	    }
	}


    void OnTriggerEnter(Collider col){
        if(col.CompareTag("Player")){
            if (effectToStart){
                // Switching an active effect off first lets SetActive(true) enable it afresh, so
                // each new entry restarts it.
                if(effectToStart.activeSelf){
                    effectToStart.SetActive(false);
                }
                effectToStart.SetActive(true);
            }
        }
        else{
            DebugNew.LogWarning("Trigger but no effect initialized");
        }
    }

}
