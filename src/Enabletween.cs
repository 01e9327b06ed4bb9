using UnityEngine;

public class Enabletween : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Scale tween starts only on level 4.
		if (UserPrefs.currentLevel == 4)
		{
			GetComponent<TweenScale>().enabled = true;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
