using System;

/// <summary>
/// One level of an overlapped skill group, keyed by group id and equipment level.
/// </summary>
[Serializable]
public class SkillOverlapTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _groupId;
	[UnityEngine.SerializeField]
	private int _equipLevel;
	#endregion // Members

	#region Properties

	public int groupId
	{
		get
		{
			return _groupId;
		}
		set
		{
			_groupId = value;
		}
	}

	public int equipLevel
	{
		get
		{
			return _equipLevel;
		}
		set
		{
			_equipLevel = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return groupId;
			case 1: return equipLevel;
		}
		return null;
	}
}
