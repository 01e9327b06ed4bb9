/// <summary>
/// How a gun is held; double-handed guns use the rifle pose (PlayerFightHandler).
/// </summary>
public enum WeaponType
{
    SingleHanded,
    DoubleHanded
}
