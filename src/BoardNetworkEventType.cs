/// <summary>
/// What a strategy board request ended with (EventGenerator.UpdateDungeonBoardNetwork, for the
/// dungeon and the hero boards alike).
/// </summary>
public enum BoardNetworkEventType
{
	ReadBoardContentsSucceeded,
	ReadBoardContentsFailed,
	LikeBoardContentSucceeded,
	LikeBoardContentFailed,
	ReportBoardContentSucceeded,
	ReportBoardContentFailed,
	RegisterBoardContentSucceeded,
	RegisterBoardContentFailed,
	DeleteBoardContentSucceeded,
	DeleteBoardContentFailed,
}
