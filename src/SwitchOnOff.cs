/*
 * In Awake, sets every object in objects active when SwitchOn is true and inactive otherwise.
 */
using UnityEngine;

public class SwitchOnOff : MonoBehaviour
{
	public bool SwitchOn;
	public GameObject[] objects;

	private void Awake()
	{
		foreach (GameObject obj in objects) {
			if (SwitchOn) {
				obj.SetActive (true);
			} else {
				obj.SetActive (false);
			}
		}
	}

	void Update ()
	{
	}
}
