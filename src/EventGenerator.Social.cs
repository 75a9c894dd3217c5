using System;
using System.Collections.Generic;

/// <summary>
/// The events of the social side: achievements, strategy boards, friends, mail, the shop and
/// purchases, the guild and its raid, and the chat.
/// </summary>
public partial class EventGenerator
{
	#region Achievements
	public event Action<AchievementNetworkEventType, ErrorCodes> OnAchievementNetworkEvent;

	public void UpdateAchievementNetwork(AchievementNetworkEventType eventType, ErrorCodes errorCode)
	{
		if (OnAchievementNetworkEvent != null)
			OnAchievementNetworkEvent(eventType, errorCode);
	}

	public event Action<int> OnAchievementRewardEvent;

	public void UpdateAchievementReward(int managedAchievementId)
	{
		if (OnAchievementRewardEvent != null)
			OnAchievementRewardEvent(managedAchievementId);
	}

	#endregion

	#region Strategy boards
	/// <summary>
	/// A strategy board request (dungeon or hero board) ended.
	/// </summary>
	public event Action<BoardNetworkEventType, ErrorCodes> OnDungeonBoardNetworkEvent;

	public void UpdateDungeonBoardNetwork(BoardNetworkEventType eventType, ErrorCodes errorCode)
	{
		if (OnDungeonBoardNetworkEvent != null)
			OnDungeonBoardNetworkEvent(eventType, errorCode);
	}

	#endregion

	#region Friends and mail
	/// <summary>
	/// A friend list changed, about the lord userId (-1 for none).
	/// </summary>
	public event Action<FriendEventType, long> OnFriendEvent;

	public void UpdateFriend(FriendEventType eventType, long userId = -1)
	{
		if (OnFriendEvent != null)
			OnFriendEvent(eventType, userId);
	}

	public event Action<MailEventType, int> OnMailEvent;

	public void UpdateMail(MailEventType eventType, int value = 0)
	{
		if (OnMailEvent != null)
			OnMailEvent(eventType, value);
	}

	#endregion

	#region Shop
	/// <summary>
	/// A purchase's reply came, before its goods are applied.
	/// </summary>
	public event Action<int, Result_SHOP_BUY> OnShopBuyReadyComplete;

	public void UpdateShopBuyReadyComplete(int shopId, Result_SHOP_BUY result)
	{
		if (OnShopBuyReadyComplete != null)
			OnShopBuyReadyComplete(shopId, result);
	}

	public event Action<int, Result_SHOP_BUY> OnShopBuyComplete;

	public void UpdateShopBuyComplete(int shopId, Result_SHOP_BUY result)
	{
		if (OnShopBuyComplete != null)
			OnShopBuyComplete(shopId, result);
	}

	public event Action OnShopOpenComplete;

	public void UpdateShopOpenComplete()
	{
		if (OnShopOpenComplete != null)
			OnShopOpenComplete();
	}

	public event Action OnShopSellItem;

	public void UpdateShopSellItem()
	{
		if (OnShopSellItem != null)
			OnShopSellItem();
	}

	/// <summary>
	/// A contents shop purchase was applied, or a row asks the others to refresh.
	/// </summary>
	public event Action<ContentsShopEvent, int, int> OnContentsShopEvent;

	public void UpdateContentsShopEvent(ContentsShopEvent contentsShopEvent, int shopId, int itemId)
	{
		if (OnContentsShopEvent != null)
			OnContentsShopEvent(contentsShopEvent, shopId, itemId);
	}

	public event Action<PurchaseRestorationEvent> OnPurchaseRestorationEvent;

	public void UpdatePurchaseRestorationEvent(PurchaseRestorationEvent restorationEvent)
	{
		if (OnPurchaseRestorationEvent != null)
			OnPurchaseRestorationEvent(restorationEvent);
	}

	#endregion

	#region Guild
	public event Action<GuildEventType> OnGuildEvent;

	public void UpdateGuildEvent(GuildEventType eventType)
	{
		if (OnGuildEvent != null)
			OnGuildEvent(eventType);
	}

	public event Action<GuildEvent, GuildReserveEventData> OnGuildNoticeEvent;

	public void UpdateGuildNoticeEvent(GuildEvent guildEvent, GuildReserveEventData data)
	{
		if (OnGuildNoticeEvent != null)
			OnGuildNoticeEvent(guildEvent, data);
	}

	public event Action<int[]> OnGuildMarkComplete;

	public void UpdateGuildMarkComplete(int[] markData)
	{
		if (OnGuildMarkComplete != null)
			OnGuildMarkComplete(markData);
	}

	/// <summary>
	/// The lords asking to join, for the master's new mark.
	/// </summary>
	public event Action<List<LordFriend>> OnGuildNewMark;

	public void UpdateGuildNewMark(List<LordFriend> requestList)
	{
		if (OnGuildNewMark != null)
			OnGuildNewMark(requestList);
	}

	/// <summary>
	/// The day before's attendance count, for the attendance mark.
	/// </summary>
	public event Action<int> OnGuildAttendanceNewMark;

	public void UpdateGuildAttendanceNewMark(int rewardCount)
	{
		if (OnGuildAttendanceNewMark != null)
			OnGuildAttendanceNewMark(rewardCount);
	}

	public event Action<GuildUserType> OnGuildOpenLobby;

	public void UpdateGuildOpenLobby(GuildUserType guildUserType)
	{
		if (OnGuildOpenLobby != null)
			OnGuildOpenLobby(guildUserType);
	}

	public event Action<GuildNoMemberTabType> OnGuildOpenTab;

	public void UpdateGuildOpenTab(GuildNoMemberTabType tabType)
	{
		if (OnGuildOpenTab != null)
			OnGuildOpenTab(tabType);
	}

	public event Action OnGuildLobbyClose;

	public void UpdateGuildLobbyClose()
	{
		if (OnGuildLobbyClose != null)
			OnGuildLobbyClose();
	}

	/// <summary>
	/// The guild was disbanded: its show plays.
	/// </summary>
	public event Action OnGuildDirectingEvent;

	public void UpdateGuildDirectingEvent()
	{
		if (OnGuildDirectingEvent != null)
			OnGuildDirectingEvent();
	}

	public event Action<GuildManageType> OnGuildMasterRequestMember;

	public void UpdateGuildMasterRequestMember(GuildManageType manageType)
	{
		if (OnGuildMasterRequestMember != null)
			OnGuildMasterRequestMember(manageType);
	}

	public event Action<GuildIntroType, string> OnGuildNotice;

	public void UpdateGuildNotice(GuildIntroType introType, string message)
	{
		if (OnGuildNotice != null)
			OnGuildNotice(introType, message);
	}

	public event Action OnGuildRecommendGuild;

	public void UpdateGuildRecommendGuild()
	{
		if (OnGuildRecommendGuild != null)
			OnGuildRecommendGuild();
	}

	public event Action<ErrorCodes> OnGuildRequstErrorProcess;

	public void UpdateGuildRequstErrorProcess(ErrorCodes errorCode)
	{
		if (OnGuildRequstErrorProcess != null)
			OnGuildRequstErrorProcess(errorCode);
	}

	public event Action OnInviteMemberList;

	public void UpdateInviteMemberList()
	{
		if (OnInviteMemberList != null)
			OnInviteMemberList();
	}

	public event Action OnRequestMember;

	public void UpdateRequestMember()
	{
		if (OnRequestMember != null)
			OnRequestMember();
	}

	/// <summary>
	/// A join request was answered: the master's new mark is to be checked.
	/// </summary>
	public event Action OnRequestNewMarkEvent;

	public void UpdateRequestNewMarkEvent()
	{
		if (OnRequestNewMarkEvent != null)
			OnRequestNewMarkEvent();
	}

	/// <summary>
	/// Whether there is something new in the guild menu (an invitation, a join request).
	/// </summary>
	public event Action<bool> OnRequstInviteNewMark;

	public void UpdateRequstInviteNewMark(bool isOn)
	{
		if (OnRequstInviteNewMark != null)
			OnRequstInviteNewMark(isOn);
	}

	/// <summary>
	/// A visited lord's guild arrived: the main lobby closes for the guild lobby.
	/// </summary>
	public event Action OnCloseMainLobbyEnterGuildEvent;

	public void UpdateCloseMainLobbyEnterGuildEvent()
	{
		if (OnCloseMainLobbyEnterGuildEvent != null)
			OnCloseMainLobbyEnterGuildEvent();
	}

	public event Action OnCheckCompletedAttendanceEvent;

	public void UpdateCheckCompletedAttendanceEvent()
	{
		if (OnCheckCompletedAttendanceEvent != null)
			OnCheckCompletedAttendanceEvent();
	}

	public event Action OnAttendaceRewradUpdateEvent;

	public void UpdateAttendaceRewradUpdateEvent()
	{
		if (OnAttendaceRewradUpdateEvent != null)
			OnAttendaceRewradUpdateEvent();
	}

	#endregion

	#region Guild raid
	public event Action<GuildRaidEventType> OnGuildRaidEvent;

	public void UpdateGuildRaidEvent(GuildRaidEventType eventType)
	{
		if (OnGuildRaidEvent != null)
			OnGuildRaidEvent(eventType);
	}

	public event Action<GuildRaidRankEventType> OnGuildRaidRankEvent;

	public void UpdateGuildRaidRankEvent(GuildRaidRankEventType eventType)
	{
		if (OnGuildRaidRankEvent != null)
			OnGuildRaidRankEvent(eventType);
	}

	#endregion

	#region Chat
	public event Action<ChatTabType> OnChattingChanelChange;

	public void UpdateChattingChanelChange(ChatTabType tabType)
	{
		if (OnChattingChanelChange != null)
			OnChattingChanelChange(tabType);
	}

	public event Action OnChattingJoinWhenGuildJoin;

	public void UpdateChattingJoinWhenGuildJoin()
	{
		if (OnChattingJoinWhenGuildJoin != null)
			OnChattingJoinWhenGuildJoin();
	}

	/// <summary>
	/// What to do once the lord's guild info has come again (a guild window queues it before the
	/// request); it runs once.
	/// </summary>
	public event Action OnPostAfterReqGuildInfo;

	public void UpdatePostAfterReqGuildInfo()
	{
		Action postAction = OnPostAfterReqGuildInfo;
		OnPostAfterReqGuildInfo = null;
		if (postAction != null)
			postAction();
	}

	/// <summary>
	/// The request failed: the queued action is dropped.
	/// </summary>
	public void RemovePostAfterReqGuildInfo()
	{
		OnPostAfterReqGuildInfo = null;
	}
	#endregion
}
