using System.Collections.Generic;

/// <summary>
/// The equipment the lord owns (or the visited lord's), the slots he has for it (maxCount), and the
/// pieces newly obtained that the equipment screen marks as new.
/// </summary>
public class InventoryEquipmentManager : InventoryManagerBase<InventoryEquipmentData>
{
	private static InventoryEquipmentManager _instance;

	public static InventoryEquipmentManager instance
	{
		get { return _instance ?? (_instance = new InventoryEquipmentManager()); }
	}

	private readonly NewOptainList _newOptains = new NewOptainList("newequipmentoptain");
	private readonly List<long> _newOptainList = new List<long>();

	/// <summary>
	/// The equipment slots the lord has (the lord's state sets it).
	/// </summary>
	public int maxCount = 0;

	/// <summary>
	/// The pieces the equipment screen shows as new (MakeNewOptainList).
	/// </summary>
	public List<long> newOptainList { get { return _newOptainList; } }

	public void AddItem(InventoryEquipmentData item)
	{
		Add(item);
	}

	/// <summary>
	/// Takes a piece away (spent, sold, broken or taken apart) and answers it, or null when it was
	/// not held.
	/// </summary>
	public InventoryEquipmentData RemoveItem(long instanceId)
	{
		return Remove(instanceId);
	}

	/// <summary>
	/// Takes a piece's state as the server sends it, in the entry held; null when it is not held.
	/// </summary>
	public InventoryEquipmentData UpdateItem(EquipmentInfo info)
	{
		if (info == null)
			return null;

		InventoryEquipmentData item = GetItem(info.equip_idx);
		if (item != null)
			item.Update(info);
		return item;
	}

	/// <summary>
	/// Marks a piece as newly obtained until the equipment screen shows it.
	/// </summary>
	public void SaveNewEquipmentOptain(long instanceId)
	{
		_newOptains.Add(instanceId);
	}

	/// <summary>
	/// The equipment screen opens: the pieces marked new since, and still held, become the list it
	/// shows as new, and the marks are used up.
	/// </summary>
	public void MakeNewOptainList()
	{
		_newOptainList.Clear();
		foreach (long instanceId in _newOptains.TakeAll())
		{
			if (GetItem(instanceId) != null)
				_newOptainList.Add(instanceId);
		}
	}
}
