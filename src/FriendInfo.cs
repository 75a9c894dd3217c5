/// <summary>
/// A lord in one of the friend lists, made from the server's LordFriend: who he is, his level and
/// line, when he last played, and whether friendship points went to him today.
/// </summary>
public partial class FriendInfo
{
	private readonly LordFriend _lordFriend;
	private readonly FriendType _friendType;
	private bool _isSendFriendshipPoint;

	public FriendInfo(LordFriend lordFriend, FriendType friendType)
	{
		_lordFriend = lordFriend ?? new LordFriend();
		_friendType = friendType;
	}

	public FriendType friendType { get { return _friendType; } }

	/// <summary>
	/// The server's entry this was made from.
	/// </summary>
	public LordFriend lordFriend { get { return _lordFriend; } }

	/// <summary>
	/// The lord (friend_idx).
	/// </summary>
	public long userId { get { return _lordFriend.friend_idx; } }

	/// <summary>
	/// The entry's id in its list.
	/// </summary>
	public long listId { get { return _lordFriend.list_idx; } }

	public string nickName { get { return _lordFriend.friend_nick; } }

	public int lordLevel { get { return _lordFriend.lord_level; } }

	public string line { get { return _lordFriend.line; } }

	public System.DateTime lastPlayDate { get { return _lordFriend.last_play_date; } }

	/// <summary>
	/// Friendship points were sent to him today (reset by FriendManager.ResetDaliyData).
	/// </summary>
	public bool isSendFriendshipPoint
	{
		get { return _isSendFriendshipPoint; }
		set { _isSendFriendshipPoint = value; }
	}
}
