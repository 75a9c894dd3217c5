/// <summary>
/// An expedition under way: its slot and region, its length (ex_time minutes), the artifact it
/// looks for, and the heroes it took (the lord's own and up to two friends', a friend id of -1 for
/// an empty place).
/// </summary>
public class ExpeditionInfo
{
	public ExpeditionInfo(ExpeditionGroupInfo info)
	{
		Update(info);
	}

	public long instanceId { get; private set; }
	public byte slot { get; private set; }
	public int regionID { get; private set; }
	public int totalMinutes { get; private set; }
	public int artifactType { get; private set; }
	public long myCreatureInstanceId { get; private set; }
	public long[] friendIds { get; private set; }
	public string[] friendCreatureCodes { get; private set; }

	public void Update(ExpeditionGroupInfo info)
	{
		instanceId = info.ex_idx;
		slot = info.ex_slot;
		regionID = DataFunc.ConvertHexU32(info.region_code);
		totalMinutes = info.ex_time;
		artifactType = info.artifact_type;
		myCreatureInstanceId = info.my_crs_idx;
		friendIds = new long[] { info.friend_idx_1, info.friend_idx_2 };
		friendCreatureCodes = new string[] { info.crs_code_1, info.crs_code_2 };
	}

	public bool HasFriend(long friendId)
	{
		return Global.IsValidValue(friendId) && (friendIds[0] == friendId || friendIds[1] == friendId);
	}
}
