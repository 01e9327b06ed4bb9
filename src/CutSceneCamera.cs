/*
 * Runs a cutscene camera. On start it resets HUD input, hides the objectives and drive panels, and
 * can tween itself from the main camera's pose to its own pose in the scene. It can also start a
 * dialogue and flag the level as ended or failed on the HUD. For a start intro it hides the main
 * camera and player controls until ResumeGameplay restores them and deactivates this object.
 * NextScene toggles two object lists, and disabling the object turns the drive buttons back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneCamera : MonoBehaviour
{
	public bool isPistolOnly;
	public BribeGangster BGST;
	public bool islevelEnd;
	public bool islevelFail;
	public float LevelStartIntroTime = 3;
	[Header("Enable only in case of having any level start Intro")]
	public GameObject PlayerVeh;
	public bool HasStartIntro;
	public float DelayBeforeDialogue = .1f;
	//Use For Enableing Vehicle After tween Completion
	public SmartAICar2_3 CarToEnable;
	//Dialogues
	public GameObject boss;
	public bool HasDialogues = true;

	public bool HasTween = true;
	public float LerpSpeed = 5;
	private Vector3 StartPos;
	private Vector3 StartRot;
	public GameObject[] ObjectsToDisable;
	public GameObject[] ObjectsToEnable;
	public float EndTime;

	public void enableCar()
	{
		if (CarToEnable)
		{
			CarToEnable.enabled = true;
			if (boss)
			{
				boss.SetActive(false);
			}
		}
	}

	void Start()
	{
		// With an EndTime of 0, nothing here finishes the dialogue on a timer.
		if (EndTime != 0)
		{
			StartCoroutine(skipCutScene());
		}
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.onReleaseAccelerateForward();
		if (islevelEnd)
		{
			FindObjectOfType<HUDMenuEventListner>().release_Attack();
		}
		FindObjectOfType<HUDMenuEventListner>().ObjectivesPanel.SetActive(false);
		FindObjectOfType<HUDMenuEventListner>().ReactivateObjectives();
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.disableDriveButtonPanel();
		if (HasTween)
		{
			// Cleared first so that a cutscene without PlayerVeh does not leave a previous vehicle
			// in the static HUD field.
			HUDMenuEventListner.PlayerVeh = null;
			if (PlayerVeh)
			{
				// A drag of 10 damps the player vehicle's Rigidbody motion during the cutscene.
				PlayerVeh.GetComponent<Rigidbody>().drag = 10;
				HUDMenuEventListner.PlayerVeh = PlayerVeh;
			}
			// The pose set in the scene is saved, then the object jumps to the main camera so the
			// tween runs from there back to the saved pose. LerpSpeed is passed as the tween time,
			// so a larger value gives a slower move.
			StartPos = transform.position;
			StartRot = transform.eulerAngles;
			transform.position = Camera.main.transform.position;
			transform.rotation = Camera.main.transform.rotation;
			iTween.MoveTo(gameObject, StartPos, LerpSpeed);
			iTween.RotateTo(gameObject, StartRot, LerpSpeed);
		}
		if (BGST && HasDialogues)
		{
			StartCoroutine(BGST.StartDialogue(DelayBeforeDialogue));
		}
		if (islevelEnd)
		{
			HUDMenuEventListner.Islevelend = true;
		}
		if (islevelFail)
		{
			HUDMenuEventListner.IslevelFail = true;
		}
		if (HasStartIntro)
		{
			// Falls back to a scene search when the GameManager has no HUD listener yet.
			if (!SingeltonBase<GameManager>.Instance.gameplayScript.hudListner)
			{
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner = FindObjectOfType<HUDMenuEventListner>();
			}
			SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.playerControls_Panel.SetActive(false);
			SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.gameObject.SetActive(false);
			StartCoroutine(ResumeGameplay());
		}

		if (isPistolOnly)
		{
			// Index 0 gets one NextWeapon call and index 2 gets two, while index 1 is left alone;
			// after that the weapon switch button is hidden.
			if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 0)
			{
				SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.NextWeapon();
			}
			else if (SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.GetComponent<PlayerFightHandler>().currentWeapon == 2)
			{
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.NextWeapon();
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.NextWeapon();
            }
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.disableWeaponParentbutton();
        }
	}

	IEnumerator skipCutScene()
	{
		yield return new WaitForSeconds(EndTime);
		SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.FinishDialogue();
	}
	public void NextScene()
	{
		foreach (var item in ObjectsToEnable)
		{
			if (item)
				item.SetActive(true);
		}
		foreach (var item in ObjectsToDisable)
		{
			if (item)
				item.SetActive(false);
		}
	}

	public IEnumerator ResumeGameplay()
	{
		// After LevelStartIntroTime, restores the main camera and controls, then deactivates this
		// object, which also triggers OnDisable.
		yield return new WaitForSeconds(LevelStartIntroTime);
        SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.gameObject.SetActive(true);
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.playerControls_Panel.SetActive(true);
        gameObject.SetActive(false);
    }
    private void OnDisable()
    {
        // Runs on every disable, including the one at the end of ResumeGameplay, and undoes the
        // disableDriveButtonPanel call in Start.
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.enableDriveButtonPanel();
    }
}
