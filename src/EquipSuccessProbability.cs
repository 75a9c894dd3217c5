/*
 * Holds one row of the equipment enchant table, loaded by Unity serialization into its private
 * fields. GetValueAtIndex exposes the row by column number so that generic lookups can compare
 * fields by index: column 0 is the enchant step and columns 1 to 6 are the gold costs. The costs
 * are floats.
 */
using System;

/// <summary>
/// One row of the equipment enchant table: the enchant step and the gold cost per grade (1 to 6).
/// </summary>
[Serializable]
public class EquipSuccessProbability
{
	#region Members
	[UnityEngine.SerializeField]
	private int _baseEquipEnchant;
	[UnityEngine.SerializeField]
	private float _goldCost;
	[UnityEngine.SerializeField]
	private float _goldCost2;
	[UnityEngine.SerializeField]
	private float _goldCost3;
	[UnityEngine.SerializeField]
	private float _goldCost4;
	[UnityEngine.SerializeField]
	private float _goldCost5;
	[UnityEngine.SerializeField]
	private float _goldCost6;
	#endregion // Members

	#region Properties

	public int baseEquipEnchant
	{
		get
		{
			return _baseEquipEnchant;
		}
		set
		{
			_baseEquipEnchant = value;
		}
	}

	public float goldCost
	{
		get
		{
			return _goldCost;
		}
		set
		{
			_goldCost = value;
		}
	}

	public float goldCost2
	{
		get
		{
			return _goldCost2;
		}
		set
		{
			_goldCost2 = value;
		}
	}

	public float goldCost3
	{
		get
		{
			return _goldCost3;
		}
		set
		{
			_goldCost3 = value;
		}
	}

	public float goldCost4
	{
		get
		{
			return _goldCost4;
		}
		set
		{
			_goldCost4 = value;
		}
	}

	public float goldCost5
	{
		get
		{
			return _goldCost5;
		}
		set
		{
			_goldCost5 = value;
		}
	}

	public float goldCost6
	{
		get
		{
			return _goldCost6;
		}
		set
		{
			_goldCost6 = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Returns the value boxed. goldCost sits at index 1 and goldCostN at index N, so index 3
	/// returns goldCost3. Any index outside 0 to 6 returns null.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return baseEquipEnchant;
			case 1: return goldCost;
			case 2: return goldCost2;
			case 3: return goldCost3;
			case 4: return goldCost4;
			case 5: return goldCost5;
			case 6: return goldCost6;
		}
		return null;
	}
}
