/*
 * Defines screen name strings as constants. Several of these values equal ones in EconomySources,
 * such as "shop", "camp" and "hero", so the same text can appear in both roles.
 */
namespace IXMERO.Tracking
{
	public static class ScreenNames
	{
		public const string Shop = "shop";

		public const string Camp = "camp";

		public const string Materials = "materials";

		public const string Hero = "hero";

		public const string Equipment = "equipment";

		public const string Quest = "quest";

		public const string Achievements = "achievements";

		public const string Friends = "friends";

		public const string Collection = "collection";

		public const string Hub = "hub";

		public const string Account = "account";

		/// <summary>
		/// Holds "social_group" rather than "guild", matching EconomySources.SocialGroup.
		/// </summary>
		public const string Guild = "social_group";

		public const string RetentionSystem = "retention_system";

		public const string Story = "story";

		public const string Party = "party";

		public const string Battle = "battle";

		public const string Adventure = "adventure";

		public const string Tips = "tips";
	}
}
