using System;

/// <summary>
/// The equipment screen's moves: back (None) or between it and the hero screen.
/// </summary>
public partial class EventGenerator
{
	public event Action<EquipmentMenuTransferType> OnEquipmentMenuMenuEvent;

	public void UpdateEquipmentMenuBack(EquipmentMenuTransferType type)
	{
		if (OnEquipmentMenuMenuEvent != null)
			OnEquipmentMenuMenuEvent(type);
	}
}
