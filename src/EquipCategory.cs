/// <summary>
/// The slot category of an equipment (the equipment table's equipCategory, stored as a byte). None
/// means no category is selected.
/// </summary>
public enum EquipCategory : byte
{
	None = 0,
	Weapon = 1,
}
