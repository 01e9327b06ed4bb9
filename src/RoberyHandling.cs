/*
 * Shows effects for effectTime seconds: Init_Effects turns it on and restarts the timer, and
 * FixedUpdate counts while it is active, then hides it together with imidiateEnableObjects, which
 * EnableImidiateObjects turns on separately.
 */
using UnityEngine;

public class RoberyHandling : MonoBehaviour {

	public GameObject effects;
	public int effectTime = 10;
	private float time;

	public GameObject[] imidiateEnableObjects;

	void FixedUpdate()
	{
		if (effects.activeSelf)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so time counts
			// seconds.
			time = time + Time.deltaTime;
			if (time >= effectTime)
			{
				time = 0f;
				effects.SetActive(false);
				DisableImidiateObjects();
			}
		}
	}

	public void Init_Effects()
	{
		time = 0f;
		if (!effects.activeSelf)
		{
			effects.SetActive(true);
		}
	}

	public void EnableImidiateObjects()
	{
		foreach(GameObject toEnableObj in imidiateEnableObjects)
		{
			if (!toEnableObj.activeSelf)
			{
				toEnableObj.SetActive(true);
			}
		}
	}

	public void DisableImidiateObjects()
	{
		foreach(GameObject toDisableObj in imidiateEnableObjects)
		{
			if (toDisableObj.activeSelf)
			{
				toDisableObj.SetActive(false);
			}
		}
	}

}
