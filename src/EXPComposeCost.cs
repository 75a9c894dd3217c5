using System;

/// <summary>
/// One row of the exp compose cost table: the gold needed to compose at a creature level. Field 0 is
/// the level (EXPComposeCostManager looks it up by field 0).
/// </summary>
[Serializable]
public class EXPComposeCost
{
	#region Members
	[UnityEngine.SerializeField]
	private int _level;
	[UnityEngine.SerializeField]
	private int _needGold;
	#endregion // Members

	#region Properties

	public int level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
		}
	}

	public int needGold
	{
		get
		{
			return _needGold;
		}
		set
		{
			_needGold = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return level;
			case 1: return needGold;
		}
		return null;
	}
}
