using System;
using UnityEngine;

/// <summary>
/// An owned costume: its costume table row and who wears it (creatureInstanceID: a creature, 0 the
/// lord, -1 nobody).
/// </summary>
[Serializable]
public class InventoryCostumeData : InventoryDataBase
{
	[SerializeField] private long _creatureInstanceID = -1;

	public InventoryCostumeData()
	{
	}

	public InventoryCostumeData(CostumeInfo info)
	{
		_instanceId = info.costume_idx;
		_creatureInstanceID = info.crs_idx;
		int code;
		_dataId = int.TryParse(info.costume_code, out code) ? code : -1;
	}

	public long creatureInstanceID
	{
		get { return _creatureInstanceID; }
		set { _creatureInstanceID = value; }
	}

	/// <summary>
	/// The costume's row of the costume table (costume codes are decimal costume numbers).
	/// </summary>
	public CostumeData data { get { return CostumeDataManager.GetDataWithValue(0, _dataId); } }

	public void Update(CostumeInfo info)
	{
		_creatureInstanceID = info.crs_idx;
		int code;
		if (int.TryParse(info.costume_code, out code))
			_dataId = code;
	}
}
