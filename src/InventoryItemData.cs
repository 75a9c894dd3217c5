using System;
using UnityEngine;

/// <summary>
/// A stack of an item the lord holds: its table row (itemType) and count.
/// </summary>
[Serializable]
public class InventoryItemData : InventoryDataBase
{
	[SerializeField] private int _count = 0;

	public InventoryItemData()
	{
	}

	public InventoryItemData(ItemInfo info)
	{
		_instanceId = info.item_idx;
		_dataId = ConvertCode(info.item_code);
		_count = info.item_count;
	}

	public int count
	{
		get { return _count; }
		set { _count = value; }
	}

	public ItemData itemType { get { return ItemManager.GetItem(_dataId); } }
}
