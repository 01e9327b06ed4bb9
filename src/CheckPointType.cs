/// <summary>
/// What a checkpoint does when reached (CheckPoint).
/// </summary>
public enum CheckPointType
{
    None,
    Plant_Bomb,
    ActivateNextPoint,
    exitCar,
    exitCarKinematic,
    HackComputer,
    ChangeUniform,
    IgniteFire,
    Collect,
    NoWep,
    MakeGangstersAttack,
    TakeHostage
}
