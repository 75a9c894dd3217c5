/// <summary>
/// Monster use kinds numbered from 0, with none as -1.
/// </summary>
public enum MonsterUtilType : int
{
    none = -1,

    RebirthMaterial = 0,
    TakeEXP,
    Normal,
    Reserved,
    DevilSoul,
    RebirthMaterialAndNormal,
    SpecificTakeEXP,
}
