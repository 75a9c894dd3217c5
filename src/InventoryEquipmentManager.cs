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

	public int maxCount = 0;

	public List<long> newOptainList { get { return _newOptainList; } }

	public void AddItem(InventoryEquipmentData item)
	{
		Add(item);
	}

	public InventoryEquipmentData RemoveItem(long instanceId)
	{
		return Remove(instanceId);
	}

	public InventoryEquipmentData UpdateItem(EquipmentInfo info)
	{
		if (info == null)
			return null;

		InventoryEquipmentData item = GetItem(info.equip_idx);
		if (item != null)
			item.Update(info);
		return item;
	}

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
