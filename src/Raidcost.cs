using System;

/// <summary>
/// One row of the raid cost table, found by its raid count.
/// </summary>
[Serializable]
public class Raidcost
{
	#region Members
	[UnityEngine.SerializeField]
	private int _count;
	#endregion // Members

	#region Properties

	public int count
	{
		get
		{
			return _count;
		}
		set
		{
			_count = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return count;
		}
		return null;
	}
}
