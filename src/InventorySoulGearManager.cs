/// <summary>
/// The soul gears the lord owns (or the visited lord's), set on a creature or not.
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

	/// <summary>
	/// Takes a soul gear's state as the server sends it, in the entry held; null when it is not
	/// held.
	/// </summary>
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
