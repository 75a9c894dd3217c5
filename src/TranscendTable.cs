/*
 * A serializable table row giving the highest transcend count for an equipment type and secret
 * grade; GetValueAtIndex reads its fields by number (0 type, 1 grade, 2 max) and gives null for
 * any other index, negative ones included.
 */
using System;

/// <summary>
/// The highest transcend count of an equipment type (for sets, per secret grade).
/// </summary>
[Serializable]
public class TranscendTable
{
	#region Members
	[UnityEngine.SerializeField]
	private byte _equipType;
	[UnityEngine.SerializeField]
	private int _secretGrade;
	[UnityEngine.SerializeField]
	private int _transcendMax;
	#endregion // Members

	#region Properties

	public byte equipType
	{
		get
		{
			return _equipType;
		}
		set
		{
			_equipType = value;
		}
	}

	public int secretGrade
	{
		get
		{
			return _secretGrade;
		}
		set
		{
			_secretGrade = value;
		}
	}

	public int transcendMax
	{
		get
		{
			return _transcendMax;
		}
		set
		{
			_transcendMax = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			// equipType comes back boxed as a byte, so Equals against a boxed int of the same
			// number is false; comparing the ToString texts, as
			// StringTableManager.GetDataWithValue does with its rows, matches.
			case 0: return equipType;
			case 1: return secretGrade;
			case 2: return transcendMax;
		}
		return null;
	}
}
