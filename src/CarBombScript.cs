/*
 * Tells the player handler, through the game manager singleton, whether the car the player touched
 * is the right one, based on this object's isCorrectCar flag.
 */
using UnityEngine;

public class CarBombScript : MonoBehaviour {

    public bool isCorrectCar;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged Player count, and entering again reports again.
        if (col.tag == "Player") {
            if (isCorrectCar) {
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.correctCar();
            }
            else {
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.incorrectCar();
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        
    }
}
