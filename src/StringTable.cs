using System;

/// <summary>
/// One row of the string table: a text and the number it is found by (StringTableManager.GetDataWithValue).
/// </summary>
[Serializable]
public class StringTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _id;
	[UnityEngine.SerializeField]
	private string _text;
	#endregion // Members

	#region Properties

	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public string text
	{
		get
		{
			return _text;
		}
		set
		{
			_text = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return id;
			case 1: return text;
		}
		return null;
	}
}
