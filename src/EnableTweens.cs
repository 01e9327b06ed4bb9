using UnityEngine;


public class EnableTweens : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Tweens start only on level 1; the object needs both TweenScale and TweenColor.
		if (UserPrefs.currentLevel == 1)
		{
			GetComponent<TweenScale>().enabled = true;
			GetComponent<TweenColor>().enabled = true;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
