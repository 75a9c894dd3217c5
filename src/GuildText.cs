/// <summary>
/// The guild screens' texts (StringTableManager.GetGuildText).
/// </summary>
public enum GuildText
{
	AlreadyReceiveReward,
	CanNotFindInfo,
	GetAlramRewardAttendance,
	GuildBuildNotEnoughStatge,
	NotFoundGuildList,
}
