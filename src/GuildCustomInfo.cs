/*
 * Wraps the server's guild record together with a member list built from member records, so
 * callers can find a member by lord index. The list stays empty until SetMembers fills it.
 */
using System.Collections.Generic;

/// <summary>
/// A guild as the client holds it: the server's GuildInfo and its members when they were sent.
/// </summary>
public class GuildCustomInfo
{
	private GuildInfo _guildInfo;
	private readonly List<GuildCustomMember> _members = new List<GuildCustomMember>();

	public GuildCustomInfo(GuildInfo guildInfo, GuildVisitType visitType)
	{
		_guildInfo = guildInfo;
	}

	public GuildInfo guildInfo
	{
		get { return _guildInfo; }
		set { _guildInfo = value; }
	}

	/// <summary>
	/// -1 and an empty name stand for "no guild record", in line with Global's rule that a negative
	/// value means none.
	/// </summary>
	public long guildID { get { return _guildInfo != null ? _guildInfo.guild_idx : -1; } }

	public string guildName { get { return _guildInfo != null ? _guildInfo.guild_name : string.Empty; } }

	/// <summary>
	/// Replaces the whole list: a null list leaves it empty, and null entries are skipped.
	/// </summary>
	public void SetMembers(List<GuildMemberInfo> memberInfos)
	{
		_members.Clear();
		if (memberInfos == null)
		{
			return;
		}
		foreach (GuildMemberInfo memberInfo in memberInfos)
		{
			if (memberInfo != null)
			{
				_members.Add(new GuildCustomMember(memberInfo));
			}
		}
	}

	public void ClearMembers()
	{
		_members.Clear();
	}

	/// <summary>
	/// Gives the first member with that lord index, or null.
	/// </summary>
	public GuildCustomMember GetGuildMemberLordIndex(long lordIdx)
	{
		return _members.Find(m => m.lordIdx == lordIdx);
	}
}
