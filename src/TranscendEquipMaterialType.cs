/// <summary>
/// What a transcend uses as its material (TRANSCEND_EQUIPMENT.material_type): another piece of
/// equipment or an item.
/// </summary>
public enum TranscendEquipMaterialType : byte
{
	Equip = 0,
	Item = 1,
}
