public class GuildCustomMember
{
	private readonly GuildMemberInfo _memberInfo;

	public GuildCustomMember(GuildMemberInfo memberInfo)
	{
		_memberInfo = memberInfo ?? new GuildMemberInfo();
	}

	public long lordIdx { get { return _memberInfo.lord_idx; } }

	/// <summary>
	/// The member as a friend list entry (to hire his hero as a guild raid mercenary).
	/// </summary>
	public LordFriend ChangeDataLordFirend()
	{
		LordFriend lordFriend = new LordFriend();
		lordFriend.list_idx = _memberInfo.lord_idx;
		lordFriend.friend_idx = _memberInfo.lord_idx;
		lordFriend.friend_nick = _memberInfo.nick_name;
		lordFriend.lord_level = _memberInfo.lord_level;
		lordFriend.line = _memberInfo.line;
		lordFriend.last_play_date = _memberInfo.last_play_date;
		lordFriend.hired_soldier = _memberInfo.hired_soldier;
		return lordFriend;
	}
}
