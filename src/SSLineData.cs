using System;

/// <summary>
/// One line of a sub scene; the lines of one sub scene are stored one after another.
/// </summary>
[Serializable]
public class SSLineData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _ssLineId;
	[UnityEngine.SerializeField]
	private int _subsceneId;
	#endregion // Members

	#region Properties

	public int ssLineId
	{
		get
		{
			return _ssLineId;
		}
		set
		{
			_ssLineId = value;
		}
	}

	public int subsceneId
	{
		get
		{
			return _subsceneId;
		}
		set
		{
			_subsceneId = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return ssLineId;
			case 1: return subsceneId;
		}
		return null;
	}
}
