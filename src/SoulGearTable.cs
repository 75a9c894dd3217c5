using System;

/// <summary>
/// One row of the soul gear table: the soul gear's id, the creature it belongs to, its name and the
/// part it fills (SoulGearParts).
/// </summary>
[Serializable]
public class SoulGearTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _soulGearId;
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private string _name;
	[UnityEngine.SerializeField]
	private byte _parts;
	#endregion // Members

	#region Properties

	public int soulGearId
	{
		get
		{
			return _soulGearId;
		}
		set
		{
			_soulGearId = value;
		}
	}

	public int creatureId
	{
		get
		{
			return _creatureId;
		}
		set
		{
			_creatureId = value;
		}
	}

	public string name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public byte parts
	{
		get
		{
			return _parts;
		}
		set
		{
			_parts = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return soulGearId;
			case 1: return creatureId;
			case 2: return name;
			case 3: return parts;
		}
		return null;
	}
}
