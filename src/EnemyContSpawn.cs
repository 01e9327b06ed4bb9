using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyContSpawn : MonoBehaviour
{
	public GameObject Enemy;
	public Transform pos;
	// Use this for initialization
	void Start()
	{
	}

	void OnEnable()
	{
	}
	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Spawns a copy every 15 seconds and restarts itself without end; it runs only once started.
	/// </summary>
	IEnumerator StartSpawning()
	{
		yield return new WaitForSeconds(15);
		GameObject go = Instantiate(Enemy, pos.position, pos.rotation);
		go.SetActive(true);
		StartCoroutine(StartSpawning());
	}
}
