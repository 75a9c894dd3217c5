using System;

/// <summary>
/// One row of the limited exp compose table: a hero that a creature may be composed into.
/// </summary>
[Serializable]
public class LimitedExpComposeTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private int _hero;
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

	public int hero
	{
		get
		{
			return _hero;
		}
		set
		{
			_hero = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return creatureId;
			case 1: return hero;
		}
		return null;
	}
}
