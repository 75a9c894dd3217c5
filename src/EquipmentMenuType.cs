/// <summary>
/// What the equipment screen is doing: putting pieces on heroes (Set) or one of its alchemy modes, each
/// with its own window on the left and the inventory on the right. None before the screen opens.
/// </summary>
public enum EquipmentMenuType
{
	None,
	Set,
	GradeUP,
	Smelt,
	OptionChange,
	DisAssembly,
	Transcend,
}

/// <summary>
/// Where the equipment screen goes back to, or goes to (EventGenerator.UpdateEquipmentMenuBack): None
/// leaves for the lobby, the others move between the equipment screen and the hero screen.
/// </summary>
public enum EquipmentMenuTransferType
{
	None,
	FromLobbyToEquipMenu,
	FromHeroMenuToEquipMenu,
	FromEquipMenuToHeroEquip,
	FromEquipMenuToHeroMenu,
}

/// <summary>
/// What a piece's detail popup shows it for, which decides its buttons: a piece a hero wears, a piece
/// of the inventory to put on, the base of an alchemy, or a piece picked as its ingredient.
/// </summary>
public enum EquipmentDetailPopupType
{
	EquipmentSet_Hero,
	EquipmentSet_Inventory,
	EquipmentCompose_Base,
	EquipmentCompose_Ingredient,
}
