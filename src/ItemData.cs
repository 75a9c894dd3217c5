using System;

/// <summary>
/// One row of the item table: the item's id and icon, its kind (type; 17 is a soul gear summon
/// item) and what it does (function, an ItemFunctionType).
/// </summary>
[Serializable]
public class ItemData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _itemId;
	[UnityEngine.SerializeField]
	private string _icon;
	[UnityEngine.SerializeField]
	private int _type;
	[UnityEngine.SerializeField]
	private int _function;
	#endregion // Members

	#region Properties

	public int itemId
	{
		get
		{
			return _itemId;
		}
		set
		{
			_itemId = value;
		}
	}

	public string icon
	{
		get
		{
			return _icon;
		}
		set
		{
			_icon = value;
		}
	}

	public int type
	{
		get
		{
			return _type;
		}
		set
		{
			_type = value;
		}
	}

	public int function
	{
		get
		{
			return _function;
		}
		set
		{
			_function = value;
		}
	}

	#endregion // Properties
}
