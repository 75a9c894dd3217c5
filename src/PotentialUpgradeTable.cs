using System;

/// <summary>
/// Mana stone cost of a potential slot upgrade; field 0 is the phase, which the manager looks up by.
/// </summary>
[Serializable]
public class PotentialUpgradeTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _phase;
	[UnityEngine.SerializeField]
	private int _manastone;
	#endregion // Members

	#region Properties

	public int phase
	{
		get
		{
			return _phase;
		}
		set
		{
			_phase = value;
		}
	}

	public int manastone
	{
		get
		{
			return _manastone;
		}
		set
		{
			_manastone = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return phase;
			case 1: return manastone;
		}
		return null;
	}
}
