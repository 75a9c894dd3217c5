/*
 * Unity serializes the five private integer fields, and plain get/set properties expose them.
 * GetValueAtIndex lets a caller read each column by its position instead of by name.
 */
using System;

/// <summary>
/// One row of the conversion cost table: the cost of a conversion for 0 to 3 locked options.
/// </summary>
[Serializable]
public class ConvertTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _convertId;
	[UnityEngine.SerializeField]
	private int _optionHoldCount0;
	[UnityEngine.SerializeField]
	private int _optionHoldCount1;
	[UnityEngine.SerializeField]
	private int _optionHoldCount2;
	[UnityEngine.SerializeField]
	private int _optionHoldCount3;
	#endregion // Members

	#region Properties

	public int convertId
	{
		get
		{
			return _convertId;
		}
		set
		{
			_convertId = value;
		}
	}

	public int optionHoldCount0
	{
		get
		{
			return _optionHoldCount0;
		}
		set
		{
			_optionHoldCount0 = value;
		}
	}

	public int optionHoldCount1
	{
		get
		{
			return _optionHoldCount1;
		}
		set
		{
			_optionHoldCount1 = value;
		}
	}

	public int optionHoldCount2
	{
		get
		{
			return _optionHoldCount2;
		}
		set
		{
			_optionHoldCount2 = value;
		}
	}

	public int optionHoldCount3
	{
		get
		{
			return _optionHoldCount3;
		}
		set
		{
			_optionHoldCount3 = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Columns follow serialized order: 0 is convertId, and 1 to 4 are the costs for 0 to 3 held
	/// options. Values come back boxed as int, and any other index, such as 5 or -1, returns null.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return convertId;
			case 1: return optionHoldCount0;
			case 2: return optionHoldCount1;
			case 3: return optionHoldCount2;
			case 4: return optionHoldCount3;
		}
		return null;
	}
}
