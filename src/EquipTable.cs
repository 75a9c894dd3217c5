using System;

/// <summary>
/// One row of the equipment table, found by its equipId (EquipTableManager).
/// </summary>
[Serializable]
public class EquipTable
{
	#region Members
	[UnityEngine.SerializeField]
	private string _equipName;
	[UnityEngine.SerializeField]
	private int _equipKind;
	[UnityEngine.SerializeField]
	private int _equipGrade;
	[UnityEngine.SerializeField]
	private int _equipType;
	[UnityEngine.SerializeField]
	private int _quality;
	[UnityEngine.SerializeField]
	private int _secretegrade;
	[UnityEngine.SerializeField]
	private int _equipId;
	[UnityEngine.SerializeField]
	private int _equipCategory;
	[UnityEngine.SerializeField]
	private int _setgroupid;
	[UnityEngine.SerializeField]
	private int _magicequip;
	[UnityEngine.SerializeField]
	private string _equipIcon;
	#endregion // Members

	#region Properties

	public string equipName
	{
		get
		{
			return _equipName;
		}
		set
		{
			_equipName = value;
		}
	}

	public int equipKind
	{
		get
		{
			return _equipKind;
		}
		set
		{
			_equipKind = value;
		}
	}

	public int equipGrade
	{
		get
		{
			return _equipGrade;
		}
		set
		{
			_equipGrade = value;
		}
	}

	public int equipType
	{
		get
		{
			return _equipType;
		}
		set
		{
			_equipType = value;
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

	public int secretegrade
	{
		get
		{
			return _secretegrade;
		}
		set
		{
			_secretegrade = value;
		}
	}

	public int equipId
	{
		get
		{
			return _equipId;
		}
		set
		{
			_equipId = value;
		}
	}

	/// <summary>
	/// The slot the equipment fills (EquipCategory).
	/// </summary>
	public int equipCategory
	{
		get
		{
			return _equipCategory;
		}
		set
		{
			_equipCategory = value;
		}
	}

	/// <summary>
	/// The set a set piece belongs to (SetItemTableManager).
	/// </summary>
	public int setgroupid
	{
		get
		{
			return _setgroupid;
		}
		set
		{
			_setgroupid = value;
		}
	}

	/// <summary>
	/// The magic kind of the equipment (MagicEquipType).
	/// </summary>
	public int magicequip
	{
		get
		{
			return _magicequip;
		}
		set
		{
			_magicequip = value;
		}
	}

	/// <summary>
	/// The equipment's icon, a sprite of the equipment atlas (AtlasType.EquipIcon).
	/// </summary>
	public string equipIcon
	{
		get
		{
			return _equipIcon;
		}
		set
		{
			_equipIcon = value;
		}
	}

	#endregion // Properties
}
