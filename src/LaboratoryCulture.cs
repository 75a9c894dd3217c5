using System;

/// <summary>
/// One row of the gene culture table: the item that starts a culture and its select type (a
/// GeneCultureSelectType value).
/// </summary>
[Serializable]
public class LaboratoryCulture
{
	#region Members
	[UnityEngine.SerializeField]
	private int _workIdx;
	[UnityEngine.SerializeField]
	private int _needItemid;
	[UnityEngine.SerializeField]
	private int _type;
	#endregion // Members

	#region Properties

	public int workIdx
	{
		get
		{
			return _workIdx;
		}
		set
		{
			_workIdx = value;
		}
	}

	public int needItemid
	{
		get
		{
			return _needItemid;
		}
		set
		{
			_needItemid = value;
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

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return workIdx;
			case 1: return needItemid;
			case 2: return type;
		}
		return null;
	}
}
