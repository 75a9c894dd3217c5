/// <summary>
/// Names of guild messages, such as an already received reward.
/// </summary>
public enum GuildText
{
	AlreadyReceiveReward,
	CanNotFindInfo,
	GetAlramRewardAttendance,
	GuildBuildNotEnoughStatge,
	NotFoundGuildList,
}
