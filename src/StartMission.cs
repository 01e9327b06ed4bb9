/*
 * Holds a public mission number; its Start and trigger handlers are empty.
 */
using UnityEngine;

public class StartMission : MonoBehaviour {

	public int missionNO;

	void Start()
	{

	}

	void OnTriggerEnter(Collider Col)
	{
	
	}
}
