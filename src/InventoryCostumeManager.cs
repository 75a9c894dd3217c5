/// <summary>
/// Keeps owned costumes in one lazily created instance. UpdateItem refreshes a held costume by
/// costume_idx and adds nothing when none matches. UpdateGUIList sorts by table id.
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

	public InventoryCostumeData UpdateItem(CostumeInfo info)
	{
		if (info == null)
			return null;

		InventoryCostumeData item = GetItem(info.costume_idx);
		if (item != null)
			item.Update(info);
		return item;
	}

	public void UpdateGUIList()
	{
		items.Sort((a, b) => a.dataId.CompareTo(b.dataId));
	}
}
