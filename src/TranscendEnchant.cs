/*
 * A serializable table row of five fields, each reachable through its property or by its column
 * number through GetValueAtIndex.
 */
using System;

/// <summary>
/// The transcend enchant row of an equipment kind, grade, type and secret grade at one enchant count
/// (counts above 10).
/// </summary>
[Serializable]
public class TranscendEnchant
{
	#region Members
	[UnityEngine.SerializeField]
	private int _weaponKind;
	[UnityEngine.SerializeField]
	private int _grade;
	[UnityEngine.SerializeField]
	private int _equipType;
	[UnityEngine.SerializeField]
	private int _secretgrade;
	/// <summary>
	/// A byte, so the stored enchant count ranges from 0 to 255.
	/// </summary>
	[UnityEngine.SerializeField]
	private byte _enchantNum;
	#endregion // Members

	#region Properties

	public int weaponKind
	{
		get
		{
			return _weaponKind;
		}
		set
		{
			_weaponKind = value;
		}
	}

	public int grade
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

	public int equipType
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

	public int secretgrade
	{
		get
		{
			return _secretgrade;
		}
		set
		{
			_secretgrade = value;
		}
	}

	public byte enchantNum
	{
		get
		{
			return _enchantNum;
		}
		set
		{
			_enchantNum = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Columns follow the field order, 0 weaponKind through 4 enchantNum; any other index, negative
	/// included, returns null. Each value comes back boxed, so index 4 yields a byte, not an int.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return weaponKind;
			case 1: return grade;
			case 2: return equipType;
			case 3: return secretgrade;
			case 4: return enchantNum;
		}
		return null;
	}
}
