// Stand-in for CnControls' SimpleJoystick: an on-screen stick whose axes live in the virtual input state; releasing it sets them to 0.
using UnityEngine;

public class SimpleJoystick : MonoBehaviour
{
    // The axes that the game's player controls read.
    public string HorizontalAxisName = "HorizontalJoystick";
    public string VerticalAxisName = "VerticalJoystick";

    public void DisableJoystickValues()
    {
        Input.SetAxis(HorizontalAxisName, 0f);
        Input.SetAxis(VerticalAxisName, 0f);
    }

    // Does what lifting the finger off the stick does: it goes back to the centre.
    public void OnPointerUpManual()
    {
        DisableJoystickValues();
    }
}
