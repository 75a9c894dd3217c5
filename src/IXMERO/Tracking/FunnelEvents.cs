namespace IXMERO.Tracking
{
	/// <summary>
	/// The funnel steps of the new player's first dungeons: the tutorial region's dungeons, each step
	/// named after the dungeon ("dungeon_100020_entered").
	/// </summary>
	public static class FunnelEvents
	{
		public static bool IsFunnelDungeon()
		{
			DungeonData dungeon = DungeonManager.instance.curDungeon;
			if (dungeon == null)
			{
				return false;
			}
			return GameRule.GetGameStageTypeFromRegionId(dungeon.regionId) == GameStageType.Tutorial;
		}

		public static string GetFunnelDungeonName(string step)
		{
			return string.Format("{0}_{1}", PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId), step);
		}
	}
}
