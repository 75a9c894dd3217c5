using System;
using UnityEngine;

/// <summary>
/// An owned monster (material creature): its creature data and level.
/// </summary>
[Serializable]
public class InventoryMonsterData : InventoryDataBase
{
	[SerializeField] private int _level = 1;

	public InventoryMonsterData()
	{
	}

	public InventoryMonsterData(MonsterInfo info)
	{
		_instanceId = info.mon_idx;
		_dataId = ConvertCode(info.mon_code);
		_level = info.mon_level;
	}

	public int level
	{
		get { return _level; }
		set { _level = value; }
	}

	public CreatureData data { get { return CreatureDataManager.GetData(_dataId); } }
}
