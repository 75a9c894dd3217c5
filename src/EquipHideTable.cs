using System;

/// <summary>
/// One row of the equipment hide table; collection 1 marks a set kept out of the set collection count.
/// </summary>
[Serializable]
public class EquipHideTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _id;
	[UnityEngine.SerializeField]
	private int _collection;
	#endregion // Members

	#region Properties

	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public int collection
	{
		get
		{
			return _collection;
		}
		set
		{
			_collection = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return id;
			case 1: return collection;
		}
		return null;
	}
}
