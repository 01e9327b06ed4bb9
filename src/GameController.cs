/*
 * Global singleton exposing one assignable player object reference.
 */
using UnityEngine;

public class GameController : SingeltonBase<GameController> {
	
    public GameObject player;
 
	
 
	void Awake () {

    }

	
}
