using System;

/// <summary>
/// One row of the equipment reward table: an equipment code in a weight group.
/// </summary>
[Serializable]
public class EquipReward
{
	#region Members
	[UnityEngine.SerializeField]
	private int _weightNo;
	[UnityEngine.SerializeField]
	private int _equipCode;
	#endregion // Members

	#region Properties

	public int weightNo
	{
		get
		{
			return _weightNo;
		}
		set
		{
			_weightNo = value;
		}
	}

	public int equipCode
	{
		get
		{
			return _equipCode;
		}
		set
		{
			_equipCode = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return weightNo;
			case 1: return equipCode;
		}
		return null;
	}
}
