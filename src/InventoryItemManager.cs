/// <summary>
/// The items the lord holds, as stacks with a count. The server always sends a stack's new total;
/// a stack that reaches 0 is gone.
/// </summary>
public class InventoryItemManager : InventoryManagerBase<InventoryItemData>
{
	/// <summary>
	/// The divert stones: the one for any grade, the one of each grade 1 to 5 (PerfectDivertItemID +
	/// grade), and the diamond paid when the lord has neither.
	/// </summary>
	public const int PerfectDivertItemID = 1179648;
	public const int DiamondItemID = 1048577;

	private static InventoryItemManager _instance;

	public static InventoryItemManager instance
	{
		get { return _instance ?? (_instance = new InventoryItemManager()); }
	}

	public InventoryItemData GetItem(int dataId)
	{
		foreach (InventoryItemData item in items)
		{
			if (item.dataId == dataId)
				return item;
		}
		return null;
	}

	public int GetItemCount(int dataId)
	{
		int count = 0;
		foreach (InventoryItemData item in items)
		{
			if (item.dataId == dataId)
				count += item.count;
		}
		return count;
	}

	public int GetItemCount(long instanceId)
	{
		InventoryItemData item = GetItem(instanceId);
		return item != null ? item.count : 0;
	}

	public int GetItemCount(ItemFunctionType function)
	{
		int count = 0;
		foreach (InventoryItemData item in items)
		{
			ItemData data = item.itemType;
			if (data != null && data.function == (int)function)
				count += item.count;
		}
		return count;
	}

	public int ItemStackCount(int dataId)
	{
		return GetItemCount(dataId);
	}

	/// <summary>
	/// Sets a stack to the server's total: a stack not held is added, one at 0 or less is taken
	/// away (null then). source, action and target name where the change came from, for the reports.
	/// </summary>
	public InventoryItemData UpdateItem(ItemInfo info, string source = null, string action = null, string target = null)
	{
		if (info == null)
			return null;

		InventoryItemData item = GetItem(info.item_idx);
		if (info.item_count <= 0)
		{
			if (item != null)
				Remove(item.instanceId);
			return null;
		}

		if (item == null)
		{
			item = new InventoryItemData(info);
			Add(item);
		}
		else
		{
			item.count = info.item_count;
		}
		return item;
	}

	/// <summary>
	/// The divert item the lord would spend on equipment of a grade: the stone of that grade when he
	/// has one, else the stone for any grade, else the diamond.
	/// </summary>
	public int GetEnableDivertItemID(int grade)
	{
		int gradeItemID = PerfectDivertItemID + grade;
		if (grade >= 1 && GetItemCount(gradeItemID) > 0)
			return gradeItemID;

		if (GetItemCount(PerfectDivertItemID) > 0)
			return PerfectDivertItemID;

		return DiamondItemID;
	}
}
