/// <summary>
/// Whether a chase car is given one target or a set of waypoints (ChaseModeHandler).
/// </summary>
public enum TargetMode
{
    Single,
    WayPoints
}
