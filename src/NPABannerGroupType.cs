/// <summary>
/// Banner groups tied to lobby event, title server check and init done.
/// </summary>
public enum NPABannerGroupType : int
{
    OnLobby_Event = 1,
    OnTitle_CheckUpServer = 2,
    OnInit_Done = 3,
}
