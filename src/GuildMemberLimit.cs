using System;

/// <summary>
/// One row of the guild member limit table: the member limit at a guild level.
/// </summary>
[Serializable]
public class GuildMemberLimit
{
	#region Members
	[UnityEngine.SerializeField]
	private int _guildLevel;
	[UnityEngine.SerializeField]
	private int _memberLimit;
	#endregion // Members

	#region Properties

	public int guildLevel
	{
		get
		{
			return _guildLevel;
		}
		set
		{
			_guildLevel = value;
		}
	}

	public int memberLimit
	{
		get
		{
			return _memberLimit;
		}
		set
		{
			_memberLimit = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return guildLevel;
			case 1: return memberLimit;
		}
		return null;
	}
}
