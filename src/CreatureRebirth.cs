/*
 * Holds one serializable table row in seven private fields, each behind a plain get/set property,
 * and lets a generic reader fetch any column by its position through GetValueAtIndex.
 */
using System;

/// <summary>
/// One row of the rebirth table: what a creature needs for its next rebirth grade (level and up to
/// three material monsters) and the creature it becomes (creatureId2).
/// </summary>
[Serializable]
public class CreatureRebirth
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private int _creatureId2;
	/// <summary>
	/// Stored as a byte, so a grade can only be 0 to 255.
	/// </summary>
	[UnityEngine.SerializeField]
	private byte _grade;
	[UnityEngine.SerializeField]
	private int _level;
	[UnityEngine.SerializeField]
	private int _monsterId1;
	[UnityEngine.SerializeField]
	private int _monsterId2;
	[UnityEngine.SerializeField]
	private int _monsterId3;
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

	public int creatureId2
	{
		get
		{
			return _creatureId2;
		}
		set
		{
			_creatureId2 = value;
		}
	}

	public byte grade
	{
		get
		{
			return _grade;
		}
		set
		{
			_grade = value;
		}
	}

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

	public int monsterId1
	{
		get
		{
			return _monsterId1;
		}
		set
		{
			_monsterId1 = value;
		}
	}

	public int monsterId2
	{
		get
		{
			return _monsterId2;
		}
		set
		{
			_monsterId2 = value;
		}
	}

	public int monsterId3
	{
		get
		{
			return _monsterId3;
		}
		set
		{
			_monsterId3 = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Columns are numbered in field order, from 0 for creatureId to 6 for monsterId3. Any other
	/// index, negative or 7 and up, returns null instead of throwing. Values come back boxed, so
	/// column 2 is a boxed byte, not an int.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return creatureId;
			case 1: return creatureId2;
			case 2: return grade;
			case 3: return level;
			case 4: return monsterId1;
			case 5: return monsterId2;
			case 6: return monsterId3;
		}
		return null;
	}
}
