/*
 * Holds one row of the equipment disassembly table, and GetValueAtIndex reads its columns by
 * number (0 category, 1 grade, 2 quality) for lookups by column.
 */
using System;

/// <summary>
/// One row of the equipment disassembly table, keyed by category, grade and quality.
/// </summary>
[Serializable]
public class EquipDisassemble
{
	#region Members
	[UnityEngine.SerializeField]
	private int _category;
	[UnityEngine.SerializeField]
	private byte _grade;
	[UnityEngine.SerializeField]
	private int _quality;
	#endregion // Members

	#region Properties

	public int category
	{
		get
		{
			return _category;
		}
		set
		{
			_category = value;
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

	public int quality
	{
		get
		{
			return _quality;
		}
		set
		{
			_quality = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return category;
			// Grade comes back boxed as a byte, unlike the int columns, so an equality check
			// against a boxed int fails.
			case 1: return grade;
			case 2: return quality;
		}
		// Any other index gives null rather than throwing.
		return null;
	}
}
