/// <summary>How the player's sign-in to Google Play games went last.</summary>
public enum GoogleGamesLoginStatus
{
	None,
	Succeeded,
	Canceled,
	Disconnected,
}

/// <summary>The play service's sign-in state and the expedition's choice of mercenaries.</summary>
public partial class GameConfig
{
	public GoogleGamesLoginStatus requireGoogleGamesLogin = GoogleGamesLoginStatus.None;

	/// <summary>Whether an expedition picks its friends' mercenaries by itself (QuestUtil.GetMercenaries).</summary>
	public bool autoSelectExpeditionMercenary = true;
}
