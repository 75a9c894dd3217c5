/// <summary>
/// The sprite atlases AtlasManager loads by type: the creatures' (and costumes') icons, the items' and the
/// equipment's.
/// </summary>
public enum AtlasType
{
	PlayerIcon,
	ItemIcon,
	EquipIcon,
}
