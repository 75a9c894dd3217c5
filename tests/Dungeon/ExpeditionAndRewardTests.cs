/*
 * Exercises two managers directly, with no server: the expedition store, keyed by ex_idx and
 * searched by friend, and the dimension-break stage store, saved through ES2. The second test's
 * steps depend on their order. It saves, resets the singleton, reloads from the file, then
 * overwrites the file with an older layout.
 */
using Xunit;

public class ExpeditionAndRewardTests : GameTest
{
	[Fact]
	public void ExpeditionsAreKeptByIdAndFoundByTheFriendsTheyTook()
	{
		WriteTable("expeditionleveltable", new object[] { new { _expeditionLevel = 1, _slot = 1 }, new { _expeditionLevel = 2, _slot = 2, _completeCost = 0.2f } });
		var expeditions = ExpeditionManager.instance;
		var info = expeditions.UpdateExpedition(new ExpeditionGroupInfo { ex_idx = 9, ex_slot = 1, region_code = "101", friend_idx_1 = 500, friend_idx_2 = -1 });
		// A second update with the same ex_idx is expected to refresh the first object in place
		// rather than add another, so info still points at the live entry. Its region code "102"
		// is read as hex, giving 0x102.
		expeditions.UpdateExpedition(new ExpeditionGroupInfo { ex_idx = 9, ex_slot = 1, region_code = "102", friend_idx_1 = 500, friend_idx_2 = -1 });
		// Level 2 selects the table row with _expeditionLevel 2, the only row with a completeCost
		// of 0.2.
		expeditions.expeditionLevel = 2;

		Assert.Same(info, expeditions.GetExpeditionFromFriendID(500));
		Assert.Null(expeditions.GetExpeditionFromFriendID(-1));
		Assert.Equal(0x102, info.regionID);
		Assert.Equal(0.2f, expeditions.expeditionLevelTable.completeCost);
		expeditions.RemoveExpedition(9);
		Assert.Null(expeditions.GetExpedition(9));
	}

	[Fact]
	public void DimensionStagesAreKeptOnTheDeviceInTheCurrentLayout()
	{
		var dimension = DimensionBreakManager.instance;
		dimension.SetDimensionStageInfo(new Result_REQ_STAGE_MATCHING { stage = 2, dg_code = "500120", is_clear = 0 }, true);
		dimension.SetCurrentDimensionStageInfo(2);
		dimension.TakeAndApplyReward(new Result_REQ_STAGE_RESULT(), "500120");
		Assert.True(ES2.Exists(DimensionBreakManager.SaveFilePath));

		DimensionBreakManager.EnsureNewFileFormat();   // the current layout stays
		// Clearing the private static _instance forces the next instance access to build a fresh
		// manager, so the lookup that follows sees only what was written to SaveFilePath.
		typeof(DimensionBreakManager).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		var stage = DimensionBreakManager.instance.GetDimensionStageInfo(2);   // as a new start reads it
		Assert.True(stage.isClear && !stage.isContinue);

		ES2.Save("{\"version\":0}", DimensionBreakManager.SaveFilePath);   // an older layout goes
		DimensionBreakManager.EnsureNewFileFormat();
		Assert.False(ES2.Exists(DimensionBreakManager.SaveFilePath));
	}
}
