/*
 * Activates every object listed in enableInStartObjects once, when the level starts.
 */
using UnityEngine;

public class LevelObjectsHandler : MonoBehaviour {

	public GameObject[] enableInStartObjects;
	void Start () {
		if(enableInStartObjects.Length > 0){
			for (int i = 0; i < enableInStartObjects.Length; i++)
			{
				enableInStartObjects[i].SetActive(true);
			}
		}
	}
}
