/// <summary>
/// The kind of a dungeon (DungeonData.dgType, a byte). The infinity dungeon's boss stages are
/// told apart by their level (the chat names them by it); 30 is the guild raid, whose ally comes
/// from the guild members (NetworkManager.DungeonResults).
/// </summary>
public enum DungeonType : byte
{
	Normal = 0,
	InfinityNormalBoss,
	InfinityHardBoss,
	GuildRaid = 30,
}

/// <summary>
/// The missions of a stage, in the order they open: the main mission first, then the three sub
/// missions, each needing the one before it cleared (GameRule.CanMissionDungeonEnter steps back by
/// one). JustStage is a stage with no missions; None is no mission at all.
/// </summary>
public enum DungeonMissionType : byte
{
	Main = 0,
	Sub00,
	Sub01,
	Sub02,
	JustStage,
	None = 255,
}

public enum GameStageType
{
	Normal,
	Tutorial,
	DailyDungeon,
	ChallengeIsland,
	InfinityDungeon,
	DimensionBreak,
	PVP,
	GuildRaidDungeon,
}

/// <summary>
/// The two levels of the infinity dungeon (regions 1536 and 1537); Max is the sentinel for a
/// region that is no infinity region, and the count of levels.
/// </summary>
public enum DungeonInfinityLevelType
{
	Normal,
	Hard,
	Max,
}

/// <summary>
/// The artifact an expedition looks for (ExpeditionGroupInfo.artifact_type). The kinds run from 1
/// to 5; the tutorial's dummy expeditions cycle through them from GiantGemstone (DummyPacketWidget).
/// Only the first is named by the code.
/// </summary>
public enum ExpeditionArtifactType
{
	GiantGemstone = 1,
}

/// <summary>
/// What EventGenerator.DungeonEvent announces: a dungeon result is ready (or failed) for the game
/// over screen, or a dungeon's or region's clear count changed.
/// </summary>
public enum DungeonEvent
{
	ReadyDungeonResultData,
	FailDungeonResultData,
	UpdateDungeonClearCount,
	UpdateRegionClearCount,
}

public enum InfinityDungeonEvent
{
	UpdateClearList,
	UpdateScheduleData,
	UpdateInifnityData,
	EnterPreventByNotUpdate,
	RankingRequest,
	ReceiveMyRank,
}

/// <summary>
/// What EventGenerator.UpdateDimensionBreakNetwork announces: the replies of the dimension break
/// requests, and the party view once the stage to fight is known.
/// </summary>
public enum DimensionBreakNetworkEventType
{
	StartDimensionBreakSucceeded,
	StartDimensionBreakFailed,
	RematchingCurrentStageSucceeded,
	RematchingCurrentStageFailed,
	UpdateDimensionStaminaSucceeded,
	RecvPartyView,
}

/// <summary>
/// What EventGenerator.UpdateExpeditionEvent announces, with the slot it concerns (-1 for none).
/// </summary>
public enum ExpeditionEvent
{
	Start,
	Finish,
	SetMercenary,
	UpdateRegionInfo,
}
