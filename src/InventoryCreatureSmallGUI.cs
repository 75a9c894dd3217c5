/// <summary>
/// The small hero list a hero is picked from; what it is picked for (SmallInventoryType) is set
/// before it opens. The close button or the back key closes it.
/// </summary>
public class InventoryCreatureSmallGUI : PopupGUI
{
	private SmallInventoryType _inventoryType = SmallInventoryType.Mercenary;

	public void SetInventoryType(SmallInventoryType type)
	{
		_inventoryType = type;
	}
}
