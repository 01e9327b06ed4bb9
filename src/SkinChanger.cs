/*
 * On Start swaps the renderer's material to WorkerUniform when UserPrefs.currentLevel is 9.
 */
using UnityEngine;

public class SkinChanger : MonoBehaviour {

	public Material WorkerUniform;

	void Start()
	{
		if (UserPrefs.currentLevel == 9)
			GetComponent<Renderer>().material = WorkerUniform;
	}

	void Update(){
	
	}

}
