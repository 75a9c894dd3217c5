public enum GoogleGamesLoginStatus
{
	None,
	Succeeded,
	Canceled,
	Disconnected,
}

public partial class GameConfig
{
	public GoogleGamesLoginStatus requireGoogleGamesLogin = GoogleGamesLoginStatus.None;

	/// <summary>Whether an expedition picks its friends' mercenaries by itself (QuestUtil.GetMercenaries).</summary>
	public bool autoSelectExpeditionMercenary = true;
}
