/*
 * When the dungeon list opens, a stage already known on the device raises the party view event at
 * once. Otherwise a one-shot handler is subscribed before the matching request and removed on
 * success or when sending fails, so the party view follows the server's matching. A restart
 * requests stage 1 without that handler.
 */
using System.Collections.Generic;

/// <summary>
/// The dimension break's steps that go through the network and the dungeon screens. The stages are
/// the dungeons of the dimension break region, in their order.
/// </summary>
public partial class DimensionBreakManager
{
	public const int DimensionRegionId = 1280;

	private int GetStageDungeonId(int stage)
	{
		List<DungeonData> dungeons = DungeonManager.instance.GetDungeonsInRegion(DimensionRegionId);
		// Stages are 1-based: stage 3 gives the third dungeon of the region, and a stage out of
		// range gives -1.
		return (stage >= 1 && stage <= dungeons.Count) ? dungeons[stage - 1].dgId : -1;
	}

	public void OnEnterDungeonList(int regionId)
	{
		DimensionStageInfo info = GetDimensionStageInfo(currentStage);
		if (info != null)
		{
			EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.RecvPartyView);
			return;
		}

		// Removing first keeps repeated calls from subscribing the handler twice.
		EventGenerator.instance.OnDimensionBreakNetworkEvent -= OnMatchingForList;
		EventGenerator.instance.OnDimensionBreakNetworkEvent += OnMatchingForList;
		if (!NetworkManager.instance.SendReqDimensionStageMatching(currentStage, GetStageDungeonId(currentStage), myDimensionTeam.GetTeamCP(), false))
		{
			EventGenerator.instance.OnDimensionBreakNetworkEvent -= OnMatchingForList;
			EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.StartDimensionBreakFailed);
		}
	}

	private void OnMatchingForList(DimensionBreakNetworkEventType type, ErrorCodes error)
	{
		// Other event types leave the handler subscribed until success arrives.
		if (type != DimensionBreakNetworkEventType.StartDimensionBreakSucceeded)
			return;
		EventGenerator.instance.OnDimensionBreakNetworkEvent -= OnMatchingForList;
		EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.RecvPartyView);
	}

	public void RestartDimensionBreakAsync()
	{
		NetworkManager.instance.SendReqDimensionStageMatching(1, GetStageDungeonId(1), myDimensionTeam.GetTeamCP(), true);
	}

	public void OnStartGameCompleted()
	{
		GUIManager.instance.dungeonGUIManager.OnStartGameCompleted();
	}
}
