/// <summary>
/// Magic equipment kinds; None is -1, GoldenAxe 1, and AngelShoes2 to AngelShoes5 run 12 to 15.
/// </summary>
public enum MagicEquipType
{
    None = -1,

    GoldenAxe = 1,
    AngelShoes2 = 12,
    AngelShoes3,
    AngelShoes4,
    AngelShoes5
}
