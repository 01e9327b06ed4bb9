/*
 * When enabled, sends its objective text to the HUD listener. If no listener is assigned it
 * fetches one from the GameManager singleton, and it skips the update when neither is available.
 */
using UnityEngine;

//This class provide custom options for Checkpoints
public class CheckpointObjectives : MonoBehaviour
{
	public string objectivesText;
	public HUDMenuEventListner hudListner;

	void Awake()
	{
	}

	private void OnEnable()
	{
		if (hudListner == null)
		{
			if (SingeltonBase<GameManager>.Instance && SingeltonBase<GameManager>.Instance.gameplayScript)
			{
				hudListner = SingeltonBase<GameManager>.Instance.gameplayScript.hudListner;
			}
			else
			{
				return;
			}
		}
		hudListner.setObjectivesText(objectivesText);
	}
}
