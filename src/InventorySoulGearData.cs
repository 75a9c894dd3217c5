using System;
using UnityEngine;

/// <summary>
/// An owned soul gear: its table row, enchant count and the creature it is set on (-1 none).
/// </summary>
[Serializable]
public class InventorySoulGearData : InventoryDataBase
{
	[SerializeField] private long _creatureInstanceID = -1;
	[SerializeField] private int _enchantCount = 0;

	public InventorySoulGearData()
	{
	}

	public InventorySoulGearData(SoulGearInfo info)
	{
		_instanceId = info.sg_idx;
		Update(info);
	}

	public long creatureInstanceID
	{
		get { return _creatureInstanceID; }
		set { _creatureInstanceID = value; }
	}

	public int enchantCount
	{
		get { return _enchantCount; }
		set { _enchantCount = value; }
	}

	public SoulGearTable data { get { return SoulGearTableManager.GetData(_dataId); } }

	public void Update(SoulGearInfo info)
	{
		_creatureInstanceID = info.crs_idx;
		_dataId = ConvertCode(info.sg_code);
		_enchantCount = info.enchant_cnt;
	}
}
