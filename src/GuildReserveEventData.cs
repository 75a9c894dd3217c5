/// <summary>
/// What a guild notice or show is about, kept until it is told: the guild's name.
/// </summary>
public class GuildReserveEventData
{
	public string guildname;
}

public class GuildBuildData
{
	public int requireGold;
}
