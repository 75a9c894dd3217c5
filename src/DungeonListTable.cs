using System;

/// <summary>
/// What a dungeon shows in the dungeon lists: the reward it is known for (a RewardType) and that
/// reward's id (the monster whose genes it gives, for a gene reward).
/// </summary>
[Serializable]
public class DungeonListTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _dgId;
	[UnityEngine.SerializeField]
	private byte _rewardType;
	[UnityEngine.SerializeField]
	private int _rewardId;
	#endregion // Members

	#region Properties
	public int dgId { get { return _dgId; } }
	public byte rewardType { get { return _rewardType; } }
	public int rewardId { get { return _rewardId; } }
	#endregion // Properties
}
