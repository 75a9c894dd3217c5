/*
 * Table-row overloads: a dungeon is named by its dgId and a quest by its region id, and a null row
 * gives null.
 */
namespace IXMERO.Tracking
{
	public static partial class PrefixUtil
	{
		public static string GetDungeonId(DungeonData dungeonData)
		{
			if (dungeonData == null)
			{
				return null;
			}
			return GetDungeonId(dungeonData.dgId);
		}

		public static string GetQuestId(RegionData regionData)
		{
			if (regionData == null)
			{
				return null;
			}
			return GetQuestId(regionData.regionId);
		}
	}
}
