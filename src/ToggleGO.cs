/*
 * Switches on every listed object when something tagged Player2 enters this trigger; nothing here
 * switches them off.
 */
using UnityEngine;

public class ToggleGO : MonoBehaviour {

    public GameObject[] objects;
    // Use this for initialization
    void Start () {
	
	}

    void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag.Equals("Player2")){
            foreach (GameObject obj in objects){
                obj.SetActive(true);
            }
        }
    }
}
