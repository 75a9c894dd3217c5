/// <summary>
/// What an item of the item table does (ItemData.function): InventoryItemManager.GetItemCount counts
/// the items of one function, e.g. the perfect genes a skill level-up may spend.
/// </summary>
public enum ItemFunctionType
{
	None,
	PerpectGene,
	Divert,
	SmeltMaterial,
	OptionChangeStone,
}
