using System;

/// <summary>
/// One sub scene (side story) of the sub scene table: its id and the dungeon that opens it.
/// </summary>
[Serializable]
public class SubSceneData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _subsceneId;
	[UnityEngine.SerializeField]
	private int _dungeonId;
	#endregion // Members

	#region Properties
	public int subsceneId { get { return _subsceneId; } set { _subsceneId = value; } }
	public int dungeonId { get { return _dungeonId; } set { _dungeonId = value; } }
	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return subsceneId;
			case 1: return dungeonId;
		}
		return null;
	}
}
