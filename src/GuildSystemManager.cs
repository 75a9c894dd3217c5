using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lord's guild state: his guild (or none) and what he is in it, the guild he is visiting, the
/// lists the no-member and master screens show (recommended and inviting guilds, join requests,
/// lords to invite), the attendance reward count, the guild chat's state, and the visits made from
/// the guild screens (the lords and windows to go back to).
/// </summary>
public partial class GuildSystemManager
{
	private static GuildSystemManager _instance;

	public static GuildSystemManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GuildSystemManager();
			}
			return _instance;
		}
	}

	private GuildCustomInfo _guilduserinfo = new GuildCustomInfo(null, GuildVisitType.Member);
	private GuildUserType _guildUserType = GuildUserType.Unknown;
	private GuildCustomInfo _visitGuildInfo;

	private readonly List<GuildInfo> _recommendGuildList = new List<GuildInfo>();
	private readonly List<GuildInfo> _invitedGuildList = new List<GuildInfo>();
	private readonly List<LordFriend> _requestMemberList = new List<LordFriend>();
	private readonly List<LordFriend> _recommendMemberList = new List<LordFriend>();
	private readonly HashSet<long> _invitedMembers = new HashSet<long>();

	private readonly Stack<long> _visitLords = new Stack<long>();
	private readonly Stack<WindowType> _visitWindows = new Stack<WindowType>();

	private GuildDirectingEvent _directingEvent = GuildDirectingEvent.None;
	private GuildReserveEventData _directingEventData;

	private int _attendanceRewardCount;
	private bool _isAttendanceRewardOnLobby;

	private readonly GuildBuildData _guildBuildData = new GuildBuildData();

	/// <summary>
	/// What the next guild notice is about (set before the request that raises it).
	/// </summary>
	public GuildReserveEventData guildReserveData;

	/// <summary>
	/// An introduction to send once the notice edit in flight succeeds.
	/// </summary>
	public string tempIntroMessage;

	/// <summary>
	/// The recommended guild list stays as it is (the lord went to visit one of them).
	/// </summary>
	public bool IsReceommendGuildLock;

	public bool isClosingChat;

	public bool isConnectedGuildChat;

	/// <summary>
	/// A friend visit's reply, kept while the visited lord's guild is asked for.
	/// </summary>
	public Result_VISIT_FRIEND resultFriendPacketData;

	/// <summary>
	/// A PVP lord visit's reply, kept while his guild is asked for.
	/// </summary>
	public Result_GET_VISIT_ATTACK_TEAM_PVP resutlPvpPacketData;

	public long resultlordidx = -1;

	public GuildCustomInfo guilduserinfo { get { return _guilduserinfo; } }

	public GuildUserType guildUserType { get { return _guildUserType; } }

	public long guildID { get { return _guilduserinfo.guildID; } }

	public bool isGuildMember
	{
		get { return (_guildUserType == GuildUserType.Member || _guildUserType == GuildUserType.Master) && Global.IsValidValue(guildID); }
	}

	public GuildBuildData guildBuildData { get { return _guildBuildData; } }

	#region The lord's guild
	public void SetMyGuildInfo(GuildInfo guildInfo, List<GuildMemberInfo> members)
	{
		_guilduserinfo = new GuildCustomInfo(guildInfo, GuildVisitType.Member);
		_guilduserinfo.SetMembers(members);

		if (guildInfo == null || Global.IsInvalidValue(guildInfo.guild_idx))
		{
			_guildUserType = GuildUserType.NoMember;
			return;
		}

		IsReceommendGuildLock = false;
		_guildUserType = guildInfo.master_lord_idx == LordUserManager.instance.lordData.lordID ? GuildUserType.Master : GuildUserType.Member;
	}

	public void SetMyGuildState(GuildInfo guildInfo, List<GuildMemberInfo> members, bool isOpenLobby)
	{
		SetMyGuildInfo(guildInfo, members);

		if (isOpenLobby)
		{
			EventGenerator.instance.UpdateGuildOpenLobby(_guildUserType);
		}
	}

	public void UpdateMyGuildInfo(GuildInfo guildInfo)
	{
		if (guildInfo == null)
		{
			return;
		}
		_guilduserinfo.guildInfo = guildInfo;
	}

	public void ClearGuildMyInfo()
	{
		_guilduserinfo = new GuildCustomInfo(null, GuildVisitType.Member);
		_guildUserType = GuildUserType.NoMember;
		_requestMemberList.Clear();
		_recommendMemberList.Clear();
		_invitedMembers.Clear();
		isClosingChat = true;
		isConnectedGuildChat = false;
		InitGuildAttInfo();
	}

	/// <summary>
	/// Forgets the members held (they changed: the master role moved); the next guild info brings
	/// them again.
	/// </summary>
	public void ClearMemberInfo()
	{
		_guilduserinfo.ClearMembers();
		_requestMemberList.Clear();
		_recommendMemberList.Clear();
	}

	public bool PossibleChatting()
	{
		return isGuildMember && isClosingChat == false;
	}
	#endregion

	#region Lists
	public void UpdateRecommendGuildList(List<GuildInfo> guildList)
	{
		_recommendGuildList.Clear();
		if (guildList != null)
		{
			_recommendGuildList.AddRange(guildList);
		}
	}

	public void UpdateInvitedGuildList(List<GuildInfo> guildList)
	{
		_invitedGuildList.Clear();
		if (guildList != null)
		{
			_invitedGuildList.AddRange(guildList);
		}
	}

	public void UpdateRequestMember(List<LordFriend> requestList)
	{
		_requestMemberList.Clear();
		if (requestList != null)
		{
			_requestMemberList.AddRange(requestList);
		}
	}

	public void UpdateRecommendMember(List<LordFriend> memberList)
	{
		_recommendMemberList.Clear();
		if (memberList != null)
		{
			_recommendMemberList.AddRange(memberList);
		}
	}

	public void SetGuildMasterInvitedMember(long lordIdx)
	{
		_invitedMembers.Add(lordIdx);
	}

	public void UpdateGuildNewInfo()
	{
		bool hasNew = false;
		if (_guildUserType == GuildUserType.NoMember)
		{
			hasNew = _invitedGuildList.Count > 0;
		}
		else if (_guildUserType == GuildUserType.Master)
		{
			hasNew = _requestMemberList.Count > 0;
		}
		EventGenerator.instance.UpdateRequstInviteNewMark(hasNew);
	}
	#endregion

	#region Showing a guild event
	public void SetGuildDirectingEvent(GuildDirectingEvent directingEvent, GuildReserveEventData data)
	{
		_directingEvent = directingEvent;
		_directingEventData = directingEvent == GuildDirectingEvent.None ? null : data;
	}
	#endregion

	#region Attendance
	public void InitGuildAttInfo()
	{
		_attendanceRewardCount = 0;
		_isAttendanceRewardOnLobby = false;
	}

	public void SetGuildRewardAttendanceOnLobby(int rewardCount, bool isShowRewardList)
	{
		_attendanceRewardCount = rewardCount;
		_isAttendanceRewardOnLobby = isShowRewardList;
	}

	public void RemoveAttendanceNewMarkEvent()
	{
		_attendanceRewardCount = 0;
		EventGenerator.instance.UpdateGuildAttendanceNewMark(0);
	}
	#endregion

	#region Visits
	public void SetVisitGuildInfo(GuildInfo guildInfo)
	{
		_visitGuildInfo = guildInfo == null ? null : new GuildCustomInfo(guildInfo, GuildVisitType.Visitor);
	}

	/// <summary>
	/// Generic so that a null argument picks the overload above.
	/// </summary>
	public void SetVisitGuildInfo<T>(T guildInfo) where T : GuildCustomInfo
	{
		_visitGuildInfo = guildInfo;
	}

	public void SetVisitGuildMemberInfo(List<GuildMemberInfo> members)
	{
		if (_visitGuildInfo == null)
		{
			return;
		}
		_visitGuildInfo.SetMembers(members);
	}

	public void SetGuildVisitInfo(Result_VISIT_FRIEND friendResult, Result_GET_VISIT_ATTACK_TEAM_PVP pvpResult, long lordIdx)
	{
		resultFriendPacketData = friendResult;
		resutlPvpPacketData = pvpResult;
		resultlordidx = lordIdx;
	}

	public void PushVisitLord(long lordIdx)
	{
		_visitLords.Push(lordIdx);
	}

	public void PushVisitMode(WindowType windowType)
	{
		_visitWindows.Push(windowType);
	}

	public WindowType PopWindowType()
	{
		if (_visitLords.Count > 0)
		{
			_visitLords.Pop();
		}
		if (_visitWindows.Count == 0)
		{
			return WindowType.None;
		}
		return _visitWindows.Pop();
	}
	#endregion
}
