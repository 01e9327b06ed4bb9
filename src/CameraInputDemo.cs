using UnityEngine;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour
{
    SWS.splineMove myMove;

    public string infoText = "Welcome to this customized input example";

    void Start()
    {
        //start move with initial movementspeed (normal movementspeed is 5 -> conforms to up to 5 m/sec.)
        myMove = GetComponent<SWS.splineMove>();
        // Starting and then pausing at once leaves the object at the path start until Up is
        // pressed.
        myMove.StartMove();
        //TIP: if you want to pause a path for 2 secs after initialization, you can simply use .Pause()
        myMove.Pause(0);
    }

    void Update()
    {        
        // Input is only read while a tween exists and is not playing.
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            myMove.Resume();
        }
    }

    void OnGUI()
    {
        // The info box is shown only while movement is stopped.
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
        // The label sits inside the 150x100 box, inset 20 px from the left and 10 px from the top.
        Rect rect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(rect, infoText);
    }

    /// <summary>
    /// Shows some information on the GUI (see OnGUI)
    /// </summary>
    /// <param name="text">Text to display</param>
    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
