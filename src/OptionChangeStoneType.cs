/// <summary>
/// Option change stone grades from 1 to 5, with None set to 6.
/// </summary>
public enum OptionChangeStoneType : byte
{
    RowOptionChangeStone = 1,
    MediumOptionChangeStone,
    HighOptionChangeStone,
    BestHighOptionChangeStone,
    SpecialHighOptionChangeStone,

    None = 6,
}
