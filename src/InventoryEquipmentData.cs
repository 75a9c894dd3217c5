using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An owned piece of equipment: its table row, enchant counts, random options, the creature wearing
/// it (-1 none), its random options (option table ids) and, for a bound piece, how many more times it may be taken off (unSetCount; 0 for
/// a piece that is not bound).
/// </summary>
[Serializable]
public class InventoryEquipmentData : InventoryDataBase
{
	/// <summary>
	/// The enchant count a piece reaches without transcending; above it the piece is transcended.
	/// </summary>
	public const int MaxNormalEnchantCount = 10;

	[SerializeField] private long _creatureInstanceID = -1;
	[SerializeField] private int _enchantCount = 0;
	[SerializeField] private int _maxEnchantCount = 0;
	[SerializeField] private int _unSetCount = 0;
	[SerializeField] private List<int> _options = new List<int>();

	public InventoryEquipmentData()
	{
	}

	public InventoryEquipmentData(EquipmentInfo info)
	{
		_instanceId = info.equip_idx;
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

	public int maxEnchantCount
	{
		get { return _maxEnchantCount; }
		set { _maxEnchantCount = value; }
	}

	public int unSetCount
	{
		get { return _unSetCount; }
		set { _unSetCount = value; }
	}

	public List<int> options { get { return _options; } }

	public EquipTable data { get { return EquipTableManager.GetData(_dataId); } }

	public void Update(EquipmentInfo info)
	{
		_creatureInstanceID = info.crs_idx;
		_dataId = ConvertCode(info.equip_code);
		_enchantCount = info.enchant_cnt;
		_maxEnchantCount = info.max_enchant_cnt;
		_unSetCount = info.belong_count;
		_options.Clear();
		if (info.options != null)
		{
			foreach (string option in info.options)
			{
				int optionId;
				if (int.TryParse(option, out optionId))
					_options.Add(optionId);
			}
		}
	}

	public bool isWeared()
	{
		return Global.IsValidValue(_creatureInstanceID);
	}

	/// <summary>
	/// A bound piece: taking it off counts down, and it breaks when the count is used up.
	/// </summary>
	public bool isBelong()
	{
		return _unSetCount > 0;
	}

	public bool isSetEquip()
	{
		EquipTable table = data;
		return table != null && table.equipType == (int)EquipType.Set;
	}

	public bool isPlatinumEquip()
	{
		EquipTable table = data;
		return table != null && table.equipType == (int)EquipType.Platinum;
	}

	public bool IsTranscend()
	{
		return _enchantCount > MaxNormalEnchantCount;
	}

	public InventoryEquipmentData Snapshot()
	{
		return (InventoryEquipmentData)MemberwiseClone();
	}
}
