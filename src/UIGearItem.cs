/// <summary>
/// A gear item on the interface; Category is the item category of a shop product that is a gear.
/// </summary>
public class UIGearItem
{
	public enum Category
	{
		SoulGear = ShopItemCategory.SoulGear,
	}
}
