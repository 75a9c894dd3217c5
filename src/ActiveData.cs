using System;

/// <summary>
/// One lord active skill of the active skill table: its id, its effect type (0 a battle skill) and the
/// dungeon whose first clear opens it.
/// </summary>
[Serializable]
public class ActiveData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _activeId;
	[UnityEngine.SerializeField]
	private int _effectType;
	[UnityEngine.SerializeField]
	private int _openDungeon;
	#endregion // Members

	#region Properties

	public int activeId
	{
		get
		{
			return _activeId;
		}
		set
		{
			_activeId = value;
		}
	}

	public int effectType
	{
		get
		{
			return _effectType;
		}
		set
		{
			_effectType = value;
		}
	}

	public int openDungeon
	{
		get
		{
			return _openDungeon;
		}
		set
		{
			_openDungeon = value;
		}
	}

	#endregion // Properties
}
