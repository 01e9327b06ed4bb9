/*
 * Holds the pedestrian spawner and pool for other scripts to reach.
 */
using UnityEngine;


public class PedistriansHandler : MonoBehaviour {

    public GangsterPedistrianSpwanner spwannerScript;
    public PedistriansPool pedistrianPool;

    void Start () {
        
    }

	
}
