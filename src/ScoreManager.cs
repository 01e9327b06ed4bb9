/*
 * Holds a per-character score and human type; ShowScore currently has no body.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public enum HumanType
	{
		Pedestrian,
		Gangster
	}

	public HumanType humanType;

	public float score;

	public GameObject ScoreUI;

	public float GetScore()
	{
		return score;
	}

	public void ShowScore()
	{
	}
}
