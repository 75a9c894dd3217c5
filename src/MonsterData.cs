using System;

/// <summary>
/// One row of the monster table (by monsterId): the creature whose look it takes and its boss value (100 marks a boss).
/// </summary>
[Serializable]
public class MonsterData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureid;
	[UnityEngine.SerializeField]
	private int _boss;
	[UnityEngine.SerializeField]
	private int _monsterId;
	#endregion // Members

	#region Properties

	public int creatureid
	{
		get
		{
			return _creatureid;
		}
		set
		{
			_creatureid = value;
		}
	}

	public int boss
	{
		get
		{
			return _boss;
		}
		set
		{
			_boss = value;
		}
	}

	public int monsterId
	{
		get
		{
			return _monsterId;
		}
		set
		{
			_monsterId = value;
		}
	}

	#endregion // Properties
}
