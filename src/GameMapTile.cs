/// <summary>
/// One tile of the battle map. GameEnums' SetFindTarget names the tile a character moves to. The
/// map lies in x and z; indexY is the tile's height, which the damage rules compare (a higher tile
/// gives the attacker the edge). Skill ranges are counted in tiles over x and z.
/// </summary>
public class GameMapTile
{
	public int indexX;
	public int indexY;
	public int indexZ;

	/// <summary>
	/// Tiles between two tiles, walking along the map's rows and columns; height does not count.
	/// </summary>
	public int GetDistance(GameMapTile other)
	{
		return System.Math.Abs(indexX - other.indexX) + System.Math.Abs(indexZ - other.indexZ);
	}
}
