/*
 * A serialized row pairing a string id with a byte value. GetValueAtIndex reads field 0 or 1 by
 * position and returns null for any other index.
 */
using System;

[Serializable]
public class TimeStringListDefine
{
	#region Members
	[UnityEngine.SerializeField]
	private int _stringId;
	[UnityEngine.SerializeField]
	private byte _define;
	#endregion // Members

	#region Properties

	public int stringId
	{
		get
		{
			return _stringId;
		}
		set
		{
			_stringId = value;
		}
	}

	public byte define
	{
		get
		{
			return _define;
		}
		set
		{
			_define = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return stringId;
			case 1: return define;
		}
		return null;
	}
}
