/// <summary>
/// How a gun fires while attack is held (PlayerFightHandler): Automatic about ten shots a second,
/// Burst_Shot two a second, any other mode every frame.
/// </summary>
public enum WeaponShootMode
{
    Single_Shot,
    Automatic,
    Burst_Shot
}
