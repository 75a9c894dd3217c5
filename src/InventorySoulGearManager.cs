/// <summary>
/// Singleton holding the owned soul gears; UpdateItem refreshes the gear with info's sg_idx and
/// returns it, or null if info is null or that gear is not held.
/// </summary>
public class InventorySoulGearManager : InventoryManagerBase<InventorySoulGearData>
{
	private static InventorySoulGearManager _instance;

	public static InventorySoulGearManager instance
	{
		get { return _instance ?? (_instance = new InventorySoulGearManager()); }
	}

	public void AddItem(InventorySoulGearData item)
	{
		Add(item);
	}

	public InventorySoulGearData UpdateItem(SoulGearInfo info)
	{
		if (info == null)
			return null;

		InventorySoulGearData item = GetItem(info.sg_idx);
		if (item != null)
			item.Update(info);
		return item;
	}
}
