/// <summary>
/// The costumes the lord owns (or the visited lord's), worn or not.
/// </summary>
public class InventoryCostumeManager : InventoryManagerBase<InventoryCostumeData>
{
	private static InventoryCostumeManager _instance;

	public static InventoryCostumeManager instance
	{
		get { return _instance ?? (_instance = new InventoryCostumeManager()); }
	}

	public void AddItem(InventoryCostumeData item)
	{
		Add(item);
	}

	/// <summary>
	/// Takes a costume's state (its wearer) as the server sends it, in the entry held; null when it
	/// is not held.
	/// </summary>
	public InventoryCostumeData UpdateItem(CostumeInfo info)
	{
		if (info == null)
			return null;

		InventoryCostumeData item = GetItem(info.costume_idx);
		if (item != null)
			item.Update(info);
		return item;
	}

	/// <summary>
	/// Puts the list the costume screen shows in costume order again, after costumes came.
	/// </summary>
	public void UpdateGUIList()
	{
		items.Sort((a, b) => a.dataId.CompareTo(b.dataId));
	}
}
