/// <summary>
/// Eight reasons from None 0 to CompleteRepeat 7; the default is None.
/// </summary>
public enum RepeatPlayStopReason
{
	None,
	SystemError,
	UserRequest,
	Tutorial,
	DungeonAnnihilation,
	ServerResponse,
	DungeonFail,
	CompleteRepeat
}
