using System;

/// <summary>
/// One level row of the laboratory count table; the row's position is the level minus one.
/// </summary>
[Serializable]
public class LaboratoryCount
{
	#region Members
	[UnityEngine.SerializeField]
	private int _workIdx;
	[UnityEngine.SerializeField]
	private int _exp;
	#endregion // Members

	#region Properties

	public int workIdx
	{
		get
		{
			return _workIdx;
		}
		set
		{
			_workIdx = value;
		}
	}

	public int exp
	{
		get
		{
			return _exp;
		}
		set
		{
			_exp = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return workIdx;
			case 1: return exp;
		}
		return null;
	}
}
