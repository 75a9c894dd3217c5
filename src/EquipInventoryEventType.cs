/// <summary>
/// What happened to the equipment inventory or the equipment screens (EventGenerator.UpdateEquipInventory).
/// </summary>
public enum EquipInventoryEventType
{
	Upgrade,
	Smelt,
	SmeltMaterialMix,
	SmeltMaterialDismantle,
	OptionChange,
	SetEquipment,
	EquipmentSell,
	StartAlchemy,
	DisAssembly,
	DisAssemblyLock,
	CloseDisassemblyResult,
	OpenDivert,
	Divert,
	CompleteDivertDetail,
	CompleteDivertDirection,
	OpenTranscendPopup,
	ChoiceTranscendItem,
	CompleteTranscend,
	CloseTranscendPopup,
}
