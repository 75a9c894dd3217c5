using System;

/// <summary>
/// One smelt exchange of a base metal; exchange holds the SmeltMaterialComposeType value (mix or dismantle).
/// </summary>
[Serializable]
public class SmeltExchangeTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _baseMetal;
	[UnityEngine.SerializeField]
	private int _exchange;
	#endregion // Members

	#region Properties

	public int baseMetal
	{
		get
		{
			return _baseMetal;
		}
		set
		{
			_baseMetal = value;
		}
	}

	public int exchange
	{
		get
		{
			return _exchange;
		}
		set
		{
			_exchange = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return baseMetal;
			case 1: return exchange;
		}
		return null;
	}
}
