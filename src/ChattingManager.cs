using System;
using System.Collections.Generic;

/// <summary>
/// A chat server alert (the "alert" event's cmd): new mail of a kind, friend requests and new
/// friends, an operator notice or toast, and guild changes.
/// </summary>
public enum ChattingAlertCMD
{
	FriendPoint,
	Mail,
	Event,
	Reward,
	Friend_Req,
	Friend_Made,
	Notice,
	Toast,
	GuildJoined,
	GuildEliminate,
	GuildTakeOver,
}

public enum ChattingErrorType
{
	ServerConnectFail,
	ChattingFail,
}

/// <summary>
/// The chat's state: the lines of each tab (common and guild), the lords whose lines are blocked,
/// and the guild a "joined" alert named until the guild info arrives.
/// </summary>
public class ChattingManager
{
	private static ChattingManager _instance;

	public static ChattingManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ChattingManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// One chat line: its text and, for a lord's line, what the chat server sent.
	/// </summary>
	public class ChattingLine
	{
		public string text;
		public ChatPacket_ChatInfo chatInfo;
	}

	private readonly Dictionary<ChatTabType, List<ChattingLine>> _lines = new Dictionary<ChatTabType, List<ChattingLine>>();
	private readonly HashSet<long> _blockUsers = new HashSet<long>();

	/// <summary>
	/// The guild a GuildJoined alert named (-1 / null for none).
	/// </summary>
	public long guild_idx_temp = -1;
	public string guild_name_temp;

	public event Action<ChatTabType, ChattingLine> OnChattingText;

	public event Action<ChattingErrorType> OnChattingError;

	public List<ChattingLine> GetChattingLines(ChatTabType tabType)
	{
		List<ChattingLine> list;
		if (_lines.TryGetValue(tabType, out list) == false)
		{
			list = new List<ChattingLine>();
			_lines.Add(tabType, list);
		}
		return list;
	}

	public void UpdateChattingText(string text, ChatPacket_ChatInfo chatInfo, ChatTabType tabType)
	{
		if (tabType == ChatTabType.None)
		{
			tabType = (chatInfo != null && chatInfo.tab_type != ChatTabType.None) ? chatInfo.tab_type : ChatTabType.Common;
		}

		ChattingLine line = new ChattingLine();
		line.text = text;
		line.chatInfo = chatInfo;
		GetChattingLines(tabType).Add(line);

		if (OnChattingText != null)
		{
			OnChattingText(tabType, line);
		}
	}

	public bool IsContainBlockUser(long lordIdx)
	{
		return _blockUsers.Contains(lordIdx);
	}

	public void ResponseError(ChattingErrorType errorType)
	{
		UpdateChattingText(StringTableManager.GetString(errorType), null, ChatTabType.Common);
		if (OnChattingError != null)
		{
			OnChattingError(errorType);
		}
	}
}
