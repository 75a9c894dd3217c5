/// <summary>
/// One tile of the battle map. GameEnums' SetFindTarget names the tile a character moves to; the
/// battle issue brings in its members (indexY, ...).
/// </summary>
public class GameMapTile
{
}
