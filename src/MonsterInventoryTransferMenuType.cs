/// <summary>
/// Where the monster inventory hands off to: lobby, hero info, or None.
/// </summary>
public enum MonsterInventoryTransferMenuType
{
	None,

	MonsterInventoryToLobby,
	MonsterInventoryToHeroInfo,
}
