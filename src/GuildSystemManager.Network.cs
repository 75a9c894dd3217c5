public partial class GuildSystemManager
{
	/// <summary>
	/// After a request that changed the lord's guild, the menu refreshes by asking the server for
	/// the lord's guild again.
	/// </summary>
	public void OpenGuildMenu(GuildMenuOpenType openType)
	{
		switch (openType)
		{
			case GuildMenuOpenType.ResultNetworkRequstGuild:
				NetworkManager.instance.SendGetMyGuildReRequestInfomation();
				break;
		}
	}

	/// <summary>
	/// Announces the new master, then clears the held member info before the guild is fetched
	/// again.
	/// </summary>
	public void GuildRefreshForTakeOver(string lordName, string guildName)
	{
		AlarmManager.instance.AlarmClientMessage(string.Format(StringTableManager.GetString(ClientMessage.ChatGuildTakeover), lordName, guildName));
		ClearMemberInfo();
		NetworkManager.instance.SendGetMyGuildReRequestInfomation();
	}
}
