using System;

/// <summary>
/// One sub scene (side story) of the sub scene table: its id.
/// </summary>
[Serializable]
public class SubSceneData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _subsceneId;
	#endregion // Members

	#region Properties

	public int subsceneId
	{
		get
		{
			return _subsceneId;
		}
		set
		{
			_subsceneId = value;
		}
	}

	#endregion // Properties
}
