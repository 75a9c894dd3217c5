/// <summary>
/// What the lord is to the guild being looked at: not known yet (before the login's guild info),
/// in no guild, a member or the master of his own guild, or a visitor of another.
/// </summary>
public enum GuildUserType
{
	Unknown,
	NoMember,
	Member,
	Master,
	VisitMember,
}

/// <summary>
/// Whose guild a GuildCustomInfo holds: the lord's own, or one he visits.
/// </summary>
public enum GuildVisitType
{
	Member,
	Visitor,
}

/// <summary>
/// Why the guild menu opens: after a request that changed the lord's guild (built, joined).
/// </summary>
public enum GuildMenuOpenType
{
	ResultNetworkRequstGuild,
}

/// <summary>
/// The show to play when the guild lobby opens next (a new guild's founding).
/// </summary>
public enum GuildDirectingEvent
{
	None,
	GuildBuild,
}

/// <summary>
/// A guild master's act on a member (REQ_MANAGE_GUILD manage_idx; 5 and 6 set the notice and the
/// introduction).
/// </summary>
public enum GuildManageType : byte
{
	Accept = 1,
	Refuse = 2,
	Eliminate = 3,
	Takeover = 4,
}

/// <summary>
/// A member's act (REQ_DO_GUILD do_flag): leaving the guild, or answering an invitation.
/// </summary>
public enum GuildDoendInviteType : byte
{
	leave = 0,
	refuse = 1,
}

/// <summary>
/// The answer to an invitation (REQ_DO_GUILD sub_do_flag): join, or turn it down.
/// </summary>
public enum GuildSubDoactionType : byte
{
	setRefuesAccept = 0,
	setRefuesReject = 1,
}

public enum GuildEventType
{
	GuildJoinRefuse,
}

public enum GuildIntroType
{
	NoticeMessage,
	IntroMessage,
}

public enum GuildNoMemberTabType
{
	InviteList,
}

public enum GuildRaidEventType
{
	OpenGuildRaidList,
	WhildCheckTime,
	WrongDay,
	ReceiveRewardToday,
	ReceiveRewardFail,
}

public enum GuildRaidRankEventType
{
	GuildMemberSucceeded,
	GuildThisWeekSucceeded,
	GuildLastWeekSucceeded,
	Fail,
}

/// <summary>
/// Which guild ranking (GET_RANK_LIST_GUILD req_type): today's, or the week's.
/// </summary>
public enum GuildRaidGuildRankType
{
	TodayGuildRank = 0,
	WeekGuildRank = 1,
}
