using System;

/// <summary>
/// One detail row of a guide page; several rows share a title id.
/// </summary>
[Serializable]
public class GuideDetail
{
	#region Members
	[UnityEngine.SerializeField]
	private int _titleId;
	#endregion // Members

	#region Properties

	public int titleId
	{
		get
		{
			return _titleId;
		}
		set
		{
			_titleId = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return titleId;
		}
		return null;
	}
}
