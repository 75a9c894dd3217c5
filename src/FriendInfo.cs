/// <summary>
/// A lord in one of the friend lists, made from the server's LordFriend: who he is, his level, and
/// whether friendship points went to him today.
/// </summary>
public partial class FriendInfo
{
	private readonly LordFriend _lordFriend;
	private bool _isSendFriendshipPoint;

	public FriendInfo(LordFriend lordFriend, FriendType friendType)
	{
		_lordFriend = lordFriend ?? new LordFriend();
	}

	public long userId { get { return _lordFriend.friend_idx; } }

	public string nickName { get { return _lordFriend.friend_nick; } }

	public int lordLevel { get { return _lordFriend.lord_level; } }

	public bool isSendFriendshipPoint
	{
		get { return _isSendFriendshipPoint; }
		set { _isSendFriendshipPoint = value; }
	}
}
