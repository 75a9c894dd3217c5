using System;

/// <summary>
/// One level row of the lord level table: the total exp that ends the level.
/// </summary>
[Serializable]
public class LordLevelTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _totalExp;
	#endregion // Members

	#region Properties

	public int totalExp
	{
		get
		{
			return _totalExp;
		}
		set
		{
			_totalExp = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return totalExp;
		}
		return null;
	}
}
