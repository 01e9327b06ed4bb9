/*
 * Pre-instantiates a pool of inactive gangsters, then after a one-second delay cycles through the
 * child spawners every three seconds. Each spawner places the next inactive gangster, and this
 * continues until the shared static spawn count reaches the pool size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewGangsterHandler : MonoBehaviour
{
	public NewGangsterSpawner[] spawners;
	public GameObject[] gangstersObj;
	float time;
	bool startSpawning;
	int currentSpawner = -1;
	public float recheckTime = 1;

	/// <summary>
	/// Static, so it is shared by every handler; InitGangsterHandler resets it and spawners
	/// increment it.
	/// </summary>
	public static int gangsterSpawned = 0;

	public void InitGangsterHandler(GameObject[] gangsters)
	{
		gangstersObj = gangsters;
		InstantiateGangsters (gangstersObj.Length);
		spawners = GetComponentsInChildren<NewGangsterSpawner> ();
		StartCoroutine (AllowSpawning ());
		gangsterSpawned = 0;
	}

	void Update ()
	{
		if (gangsterSpawned < gangstersObj.Length) {
			if (startSpawning) {
				time = time + Time.deltaTime;
				if (time > 3.0f) {
					currentSpawner++;
					if (currentSpawner >= spawners.Length) {
						currentSpawner = 0;
					}
					spawners [currentSpawner].SpawnGangster ();
					time = 0;
				}
			}
		}
	}

	public GameObject GetCurrentGangster()
	{
		if (gangstersObj.Length <= 0) {
			return null;
		}

		int index = 0;
		for (int i = 0; i < gangstersObj.Length; i++) {
			// index advances in step with i, so this returns the first inactive pooled gangster,
			// or null once all of them are active.
			if (gangstersObj [index].activeSelf) {
				index++;
			} else {
				return gangstersObj [index];
			}
		}
		return null;
	}

	void InstantiateGangsters (int max)
	{
		for (int i = 0; i < max; i++) {
			gangstersObj [i] = Instantiate (gangstersObj [i], Vector3.zero, Quaternion.identity) as GameObject;
			gangstersObj [i].SetActive (false);
		}
	}

	IEnumerator AllowSpawning ()
	{
		yield return new WaitForSeconds (1.0f);
		startSpawning = true;
	}
}
