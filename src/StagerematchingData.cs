/*
 * A serializable table row pairing a rematch number with a shop id, whose two fields can also be
 * read by column position.
 */
using System;

/// <summary>
/// The shop product offered for the n-th stage rematch.
/// </summary>
[Serializable]
public class StagerematchingData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _stagerematchingNo;
	[UnityEngine.SerializeField]
	private int _shopId;
	#endregion // Members

	#region Properties

	public int stagerematchingNo
	{
		get
		{
			return _stagerematchingNo;
		}
		set
		{
			_stagerematchingNo = value;
		}
	}

	public int shopId
	{
		get
		{
			return _shopId;
		}
		set
		{
			_shopId = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Index 0 gives the rematch number and 1 the shop id, both boxed as int; any other index gives
	/// null.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return stagerematchingNo;
			case 1: return shopId;
		}
		return null;
	}
}
