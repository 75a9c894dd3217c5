using System;

/// <summary>
/// One row of the map object table: an object id, the group it is summoned from and its summon rate
/// (a band width in the group's cumulative pick).
/// </summary>
[Serializable]
public class MapObjectData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _objectId;
	[UnityEngine.SerializeField]
	private int _objectGroup;
	[UnityEngine.SerializeField]
	private int _summonRate;
	#endregion // Members

	#region Properties

	public int objectId
	{
		get
		{
			return _objectId;
		}
		set
		{
			_objectId = value;
		}
	}

	public int objectGroup
	{
		get
		{
			return _objectGroup;
		}
		set
		{
			_objectGroup = value;
		}
	}

	public int summonRate
	{
		get
		{
			return _summonRate;
		}
		set
		{
			_summonRate = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return objectId;
			case 1: return objectGroup;
			case 2: return summonRate;
		}
		return null;
	}
}
