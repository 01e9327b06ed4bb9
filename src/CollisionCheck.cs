/*
 * Caches the HUD target cursor and this object's HealthEnemy, if it has one, when started.
 */
using UnityEngine;

public class CollisionCheck : MonoBehaviour {
	public TargetCursor cursor;
	public HealthEnemy mHealth;
	void Start(){
		cursor = SingeltonBase<GameManager> .Instance.gameplayScript.hudListner.targetIcon.GetComponent<TargetCursor>();
		if(GetComponent<HealthEnemy>())
		mHealth = GetComponent<HealthEnemy>();
	}

}
