/// <summary>
/// What a grapple hit does (GrapplingHook): nothing, drag a light object to the player, or fly
/// the player to a climbable surface.
/// </summary>
public enum GrappleMovement
{
    None,
    Drag,
    Jump
}
