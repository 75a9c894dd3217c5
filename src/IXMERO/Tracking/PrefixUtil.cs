namespace IXMERO.Tracking
{
	/// <summary>
	/// Tracking ids: the kind of thing as a prefix and its table id in upper-case hex (as the game's
	/// codes are written), so "dungeon_100020" whatever case the code came in.
	/// </summary>
	public static partial class PrefixUtil
	{
		public const string DungeonPrefix = "dungeon_";
		public const string QuestPrefix = "quest_";
		public const string StarPrefix = "star_";
		public const string EventShopPrefix = "event_shop_";

		public static string GetDungeonId(int dungeonId)
		{
			return DungeonPrefix + dungeonId.ToString("X");
		}

		public static string GetDungeonId(string dungeonCode)
		{
			if (string.IsNullOrEmpty(dungeonCode))
			{
				return null;
			}
			return GetDungeonId(DataFunc.ConvertHexU32(dungeonCode));
		}

		/// <summary>
		/// A quest (expedition) is named by its region.
		/// </summary>
		public static string GetQuestId(int regionId)
		{
			return QuestPrefix + regionId.ToString("X");
		}

		public static string GetStarRating(int grade)
		{
			return StarPrefix + grade;
		}

		public static string GetEventShopId(int shopId)
		{
			return EventShopPrefix + shopId.ToString("X");
		}
	}
}
