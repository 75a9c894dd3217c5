using System;

/// <summary>
/// The quality an equipment counts as at an enchant count (field 0).
/// </summary>
[Serializable]
public class EquipEnchantQuality
{
	#region Members
	[UnityEngine.SerializeField]
	private int _enchantCount;
	[UnityEngine.SerializeField]
	private int _quality;
	#endregion // Members

	#region Properties

	public int enchantCount
	{
		get
		{
			return _enchantCount;
		}
		set
		{
			_enchantCount = value;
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
			case 0: return enchantCount;
			case 1: return quality;
		}
		return null;
	}
}
