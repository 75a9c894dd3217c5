/*
 * Gives progression type names as string constants. Core is the only value here with the "nx_"
 * prefix that some ActivityActions values also carry.
 */
namespace IXMERO.Tracking
{
	public static class ProgressionTypes
	{
		public const string Core = "nx_core";

		public const string Campaign = "campaign";

		public const string Camp = "camp";

		/// <summary>
		/// The Camp-prefixed constants hold bare values without that prefix, so CampEnergy is sent
		/// as "energy", not "camp_energy".
		/// </summary>
		public const string CampEnergy = "energy";

		public const string CampGold = "gold";

		public const string CampCrystals = "crystals";

		public const string Character = "character";

		public const string CharacterSkills = "character_skills";

		public const string CharacterTraits = "character_traits";

		public const string Equipment = "equipment";

		public const string Airship = "airship";

		public const string AchievementPoints = "achievement_points";

		public const string AccountSkills = "account_skills";

		public const string Ultimate = "ultimate_skill";

		public const string Support = "support_skill";
	}
}
