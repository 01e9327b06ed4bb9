using UnityEngine;

/// <summary>
/// An item to pick in the joystick step of the tutorial. The player picks it by walking into it;
/// once NumberOfItemToPick items are picked, the joystick step ends.
/// </summary>
public class DisableJoystickTutorial : MonoBehaviour
{
    public static int NumberOfItemToPick;

    void OnTriggerEnter(Collider col)
    {
        if (!col.CompareTag("Player"))
            return;
        gameObject.SetActive(false);
        NumberOfItemToPick--;
        if (NumberOfItemToPick == 0)
        {
            TutorialManager tutorial = SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger;
            tutorial.HidePointers(TutorialManager.TutorialState.Joystick);
            tutorial.StartCoroutine(tutorial.DelayFromJoystickTutorial());
        }
    }
}
