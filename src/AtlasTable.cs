using System;

/// <summary>
/// One row of the atlas table, found by its index value (not its array position).
/// </summary>
[Serializable]
public class AtlasTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _index;
	#endregion // Members

	#region Properties
	public int index { get { return _index; } set { _index = value; } }
	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return index;
		}
		return null;
	}
}
