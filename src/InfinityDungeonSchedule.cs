using System;

/// <summary>
/// One stage of the infinity dungeon's monthly schedule: the month it is played in, its dungeon and
/// stage, its turn limit and the extra levels of its monsters. The server's stage list overwrites
/// the rows of the month (NetworkManager.DungeonResults); DungeonInfinityManager saves them.
/// </summary>
[Serializable]
public class InfinityDungeonSchedule
{
	#region Members
	[UnityEngine.SerializeField]
	private byte _stageMonth;
	[UnityEngine.SerializeField]
	private int _dgId;
	[UnityEngine.SerializeField]
	private int _stageId;
	[UnityEngine.SerializeField]
	private byte _endTurn;
	[UnityEngine.SerializeField]
	private int _extraLevel;
	[UnityEngine.SerializeField]
	private byte _extraSkillLevel;
	[UnityEngine.SerializeField]
	private byte _monsterFirstTurn;
	#endregion // Members

	#region Properties

	public byte stageMonth
	{
		get
		{
			return _stageMonth;
		}
		set
		{
			_stageMonth = value;
		}
	}

	public int dgId
	{
		get
		{
			return _dgId;
		}
		set
		{
			_dgId = value;
		}
	}

	public int stageId
	{
		get
		{
			return _stageId;
		}
		set
		{
			_stageId = value;
		}
	}

	public byte endTurn
	{
		get
		{
			return _endTurn;
		}
		set
		{
			_endTurn = value;
		}
	}

	public int extraLevel
	{
		get
		{
			return _extraLevel;
		}
		set
		{
			_extraLevel = value;
		}
	}

	public byte extraSkillLevel
	{
		get
		{
			return _extraSkillLevel;
		}
		set
		{
			_extraSkillLevel = value;
		}
	}

	public byte monsterFirstTurn
	{
		get
		{
			return _monsterFirstTurn;
		}
		set
		{
			_monsterFirstTurn = value;
		}
	}

	#endregion // Properties
}
