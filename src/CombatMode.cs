/// <summary>
/// How a weapon slot fights: with fists or with a gun (PlayerFightHandler).
/// </summary>
public enum CombatMode
{
    MeleeFight,
    GunFight
}
