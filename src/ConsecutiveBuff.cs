using System;

/// <summary>
/// One row of the streak buff table: a buff type (a ConsecutiveBuffType value) and a streak count, and
/// the skill given for them.
/// </summary>
[Serializable]
public class ConsecutiveBuff
{
	#region Members
	[UnityEngine.SerializeField]
	private int _buffType;
	[UnityEngine.SerializeField]
	private int _consecutiveNo;
	[UnityEngine.SerializeField]
	private int _skillId;
	#endregion // Members

	#region Properties

	public int buffType
	{
		get
		{
			return _buffType;
		}
		set
		{
			_buffType = value;
		}
	}

	public int consecutiveNo
	{
		get
		{
			return _consecutiveNo;
		}
		set
		{
			_consecutiveNo = value;
		}
	}

	public int skillId
	{
		get
		{
			return _skillId;
		}
		set
		{
			_skillId = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return buffType;
			case 1: return consecutiveNo;
			case 2: return skillId;
		}
		return null;
	}
}
