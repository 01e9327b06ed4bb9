/*
 * Listens for collisions on this object. Each callback reads the game state from the GameManager
 * singleton and goes on only during GAMEPLAY, where the enter and stay callbacks walk the
 * collision's contact points.
 */
using UnityEngine;

public class WallController : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// OnCollisionStay runs on every physics step while contact lasts, so the state lookup repeats
    /// for that whole time.
    /// </summary>
    void OnCollisionStay(Collision collisionInfo)
    {
        
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            foreach (ContactPoint contact in collisionInfo.contacts)
            {
            }
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            foreach (ContactPoint contact in collisionInfo.contacts)
            {
            }
        }
    }


    void OnCollisionExit(Collision collisionInfo)
    {
        
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            
           
        }
    }
}
