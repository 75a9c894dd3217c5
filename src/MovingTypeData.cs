/// <summary>
/// Terrain kinds for movement, 0 to 8, with None at byte maximum 255; plus string variants.
/// </summary>
public enum MovingType : byte
{
    Land = 0,
    Plain,
    Water,
    Swamp,
    Glacier,
    Thornbush,
    Lava,
    Poison,
    Sky,

    None = 255,
}

public enum MovingTypeStringType : byte
{
    Normal = 0,
    Damage,
    WithBuff,
    WithDebuff,
}
