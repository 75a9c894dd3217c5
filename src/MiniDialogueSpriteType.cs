/// <summary>
/// Sprite choices for a mini dialogue, Coocoo as 0 and Lord as 1.
/// </summary>
public enum MiniDialogueSpriteType : byte
{
    Coocoo = 0,
    Lord,
}
