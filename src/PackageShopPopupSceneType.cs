/// <summary>
/// Six scenes numbered 0 to 5; the default value is Lobby.
/// </summary>
public enum PackageShopPopupSceneType
{
	Lobby,
	EquipmentMenu,
	DungeonResult,
	InventoryCreature,
	PVPMain,
	Shop
}
