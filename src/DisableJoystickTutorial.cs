/// <summary>
/// The joystick tutorial step: how many items the player must pick before it ends.
/// </summary>
public static class DisableJoystickTutorial
{
    public static int NumberOfItemToPick;
}
