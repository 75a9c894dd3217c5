/// <summary>
/// Value type bundling a data id, spawn tile, direction, scale, tag and creature data.
/// </summary>
public struct ResurrectionCharacter
{
	public int dataId;

	public GameMapTile spawnTile;

	public DirectionType directionType;

	public float spawningScale;

	public string tagName;

	public InventoryCreatureData creatureItemData;
}
