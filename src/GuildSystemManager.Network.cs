/// <summary>
/// What the guild system asks of the server.
/// </summary>
public partial class GuildSystemManager
{
	/// <summary>
	/// Opens the guild menu after a request changed the lord's guild: his guild info is asked for
	/// again, and its reply opens the lobby.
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
	/// The guild's master role moved while its lobby was open: the lord is told, and his guild info
	/// is asked for again.
	/// </summary>
	public void GuildRefreshForTakeOver(string lordName, string guildName)
	{
		AlarmManager.instance.AlarmClientMessage(string.Format(StringTableManager.GetString(ClientMessage.ChatGuildTakeover), lordName, guildName));
		ClearMemberInfo();
		NetworkManager.instance.SendGetMyGuildReRequestInfomation();
	}
}
