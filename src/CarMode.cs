/// <summary>
/// What an AI car does (ChaseModeHandler): chase its target, escape from it, or follow waypoints.
/// </summary>
public enum CarMode
{
    Chase,
    Escape,
    Waypoint
}
