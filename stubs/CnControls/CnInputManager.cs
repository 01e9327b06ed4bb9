// Stand-in for CnControls' CnInputManager: reads the same virtual input state as UnityEngine.Input.
using UnityEngine;

public static class CnInputManager
{
    public static float GetAxis(string axisName)
    {
        return Input.GetAxis(axisName);
    }

    public static bool GetButtonDown(string buttonName)
    {
        return Input.GetButtonDown(buttonName);
    }
}
