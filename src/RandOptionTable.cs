using System;

/// <summary>
/// One row of the random option table: an option a piece of equipment may carry (EquipmentInfo.options
/// holds these ids), what it raises and by how much.
/// </summary>
[Serializable]
public class RandOptionTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _randoptionId;
	[UnityEngine.SerializeField]
	private int _optionType;
	[UnityEngine.SerializeField]
	private float _optionValue;
	#endregion // Members

	#region Properties

	public int randoptionId
	{
		get
		{
			return _randoptionId;
		}
		set
		{
			_randoptionId = value;
		}
	}

	public int optionType
	{
		get
		{
			return _optionType;
		}
		set
		{
			_optionType = value;
		}
	}

	public float optionValue
	{
		get
		{
			return _optionValue;
		}
		set
		{
			_optionValue = value;
		}
	}

	#endregion // Properties
}
