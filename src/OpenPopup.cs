using System;

/// <summary>
/// One row of the open-popup table: the popup kind (popupTag, a PopupType value) and the condition
/// it opens on (popupCondition, e.g. a dungeon id for DUNGEON_LEARN).
/// </summary>
[Serializable]
public class OpenPopup
{
	/// <summary>
	/// The kinds of popup the table holds; the value is the row's popupTag.
	/// </summary>
	public enum PopupType
	{
		DUNGEON_LEARN = 1,
	}

	#region Members
	[UnityEngine.SerializeField]
	private int _popupTag;
	[UnityEngine.SerializeField]
	private int _popupCondition;
	#endregion // Members

	#region Properties

	public int popupTag
	{
		get
		{
			return _popupTag;
		}
		set
		{
			_popupTag = value;
		}
	}

	public int popupCondition
	{
		get
		{
			return _popupCondition;
		}
		set
		{
			_popupCondition = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return popupTag;
			case 1: return popupCondition;
		}
		return null;
	}
}
