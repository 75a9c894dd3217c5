using System;
using UnityEngine;

/// <summary>
/// What every inventory entry has: the server's instance id and the table id of what it is.
/// </summary>
[Serializable]
public abstract class InventoryDataBase
{
	[SerializeField] protected long _instanceId = -1;
	[SerializeField] protected int _dataId = -1;

	public long instanceId
	{
		get { return _instanceId; }
		set { _instanceId = value; }
	}

	public int dataId
	{
		get { return _dataId; }
		set { _dataId = value; }
	}

	/// <summary>
	/// A table id as the packets carry it (hex); -1 for none.
	/// </summary>
	protected static int ConvertCode(string hexCode)
	{
		if (string.IsNullOrEmpty(hexCode))
			return -1;

		return DataFunc.ConvertHexU32(hexCode);
	}
}
