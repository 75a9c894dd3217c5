public partial class ChatPacket_Equipment
{
	public InventoryEquipmentData equipData;
}

/// <summary>
/// The soul gear a soul gear chat line tells about (null for a summon item got).
/// </summary>
public partial class ChatPacket_SoulGear
{
	public InventorySoulGearData soulGearData;
}
