using System;

/// <summary>
/// One possible reward of a random reward table (weightTable): category 1 is a monster, 2 an item.
/// </summary>
[Serializable]
public class RandomRewardTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _weightTable;
	[UnityEngine.SerializeField]
	private int _category;
	[UnityEngine.SerializeField]
	private int _rewardId;
	#endregion // Members

	#region Properties

	public int weightTable
	{
		get
		{
			return _weightTable;
		}
		set
		{
			_weightTable = value;
		}
	}

	public int category
	{
		get
		{
			return _category;
		}
		set
		{
			_category = value;
		}
	}

	public int rewardId
	{
		get
		{
			return _rewardId;
		}
		set
		{
			_rewardId = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return weightTable;
			case 1: return category;
			case 2: return rewardId;
		}
		return null;
	}
}
