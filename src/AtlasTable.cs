using System;

/// <summary>
/// One row of the atlas table, found by its index value (not its array position): a sprite (spriteName) of
/// an atlas (atlasName, Resources/Atlas/&lt;name&gt;). The tables' display columns (ShopData.display, the
/// package popups' icons and images) name a row by its index value.
/// </summary>
[Serializable]
public class AtlasTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _index;
	[UnityEngine.SerializeField]
	private string _atlasName;
	[UnityEngine.SerializeField]
	private string _spriteName;
	#endregion // Members

	#region Properties

	public int index
	{
		get
		{
			return _index;
		}
		set
		{
			_index = value;
		}
	}

	public string atlasName
	{
		get
		{
			return _atlasName;
		}
		set
		{
			_atlasName = value;
		}
	}

	public string spriteName
	{
		get
		{
			return _spriteName;
		}
		set
		{
			_spriteName = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return _index;
			case 1: return atlasName;
			case 2: return spriteName;
		}
		return null;
	}
}
