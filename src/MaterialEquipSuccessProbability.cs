using System;

/// <summary>
/// One row of the material-equipment success table, keyed by the grade and quality differences
/// between the material and the base equipment.
/// </summary>
[Serializable]
public class MaterialEquipSuccessProbability
{
	#region Members
	[UnityEngine.SerializeField]
	private int _materialEquipGrade;
	[UnityEngine.SerializeField]
	private int _materialEquipQuality;
	#endregion // Members

	#region Properties

	public int materialEquipGrade
	{
		get
		{
			return _materialEquipGrade;
		}
		set
		{
			_materialEquipGrade = value;
		}
	}

	public int materialEquipQuality
	{
		get
		{
			return _materialEquipQuality;
		}
		set
		{
			_materialEquipQuality = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return materialEquipGrade;
			case 1: return materialEquipQuality;
		}
		return null;
	}
}
