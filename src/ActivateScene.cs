using UnityEngine;

public class ActivateScene : MonoBehaviour {

    public GameObject[] SceneObjs;

    // Use this for initialization
    void Start () {
        // Runs once at Start; a null array or element throws, stopping remaining activations.
        foreach (GameObject obj in SceneObjs) {
            obj.SetActive(true);
        }
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
