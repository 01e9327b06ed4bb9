/*
 * Prepares a level on start: detaches and activates listed objects, gives gangster prefabs to the
 * gangster handler, and activates further objects after one second.
 */
using UnityEngine;
using System.Collections;

public class LevelData : MonoBehaviour {

	public Transform StartPosition;
	public Transform startCamPosition;
	public int RequiredScore;

	public Transform[] NoParentObjects;
	public GameObject[] gangstersPrefab;
	public GameObject[] CutSceneCameras;
	public GameObject[] EnableAfterTimeObjects;


	private int currentCutScene;
	public bool hasRoberies = true;
	int time = 1;

	void Start () {

		currentCutScene = 0;

		foreach (Transform noParentObject in NoParentObjects) {
			// As root objects they no longer follow this level's transform.
			noParentObject.parent = null;
			noParentObject.gameObject.SetActive(true);
		}
		SingeltonBase<GameManager>.Instance.gameplayScript.gangsterHandler.InitGangsterHandler(gangstersPrefab);

		StartCoroutine(EnableAfterTime());
	}

	IEnumerator EnableAfterTime(){
		yield return new WaitForSeconds(time);
		foreach (GameObject go in EnableAfterTimeObjects) {
			go.SetActive(true);
		}
	}

	public void NextCutScene () {
		// Earlier cameras stay active; calling past the array end throws IndexOutOfRangeException.
		CutSceneCameras [currentCutScene].SetActive (true);
		currentCutScene++;
	}
}
