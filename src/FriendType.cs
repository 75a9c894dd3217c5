/// <summary>
/// The friend lists FriendManager keeps: the lord's friends (Game), the requests to him
/// (MakeFriend), a search's result, the mercenaries a dungeon start recommends, and the guild members
/// a guild raid can hire.
/// </summary>
public enum FriendType
{
	Game,
	MakeFriend,
	Search,
	DungeonRecommendMercenary,
	GuildMemberMercenary,
}

/// <summary>
/// What changed in the friend lists (EventGenerator.UpdateFriend, with the lord concerned or -1).
/// </summary>
public enum FriendEventType
{
	UpdateGameList,
	UpdateMakeFriendList,
	UpdateSearchList,
	SearchOtherLord,
	RequestBeFriend,
	ConfirmAskRecommendUser,
	AcceptFriend,
	RefuseFriend,
	RemoveFriend,
	SendFriendshipPoint,
	SendFriendshipPointAll,
	VisitFriend,
}
