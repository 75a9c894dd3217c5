using System;

/// <summary>
/// One row of the recruit text table: how a creature is recruited (text), the dungeon that gives it,
/// and the coin event that sells it.
/// </summary>
[Serializable]
public class CreatureRecruit
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private string _recruit;
	[UnityEngine.SerializeField]
	private int _dungeon;
	[UnityEngine.SerializeField]
	private int _eventCode;
	#endregion // Members

	#region Properties

	public int creatureId
	{
		get
		{
			return _creatureId;
		}
		set
		{
			_creatureId = value;
		}
	}

	public string recruit
	{
		get
		{
			return _recruit;
		}
		set
		{
			_recruit = value;
		}
	}

	public int dungeon
	{
		get
		{
			return _dungeon;
		}
		set
		{
			_dungeon = value;
		}
	}

	public int eventCode
	{
		get
		{
			return _eventCode;
		}
		set
		{
			_eventCode = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return creatureId;
			case 1: return recruit;
			case 2: return dungeon;
			case 3: return eventCode;
		}
		return null;
	}
}
