/*
 * Lists economy source names as lower snake_case string constants. Every value is distinct within
 * this class, though several values also appear in ScreenNames and ProgressionTypes.
 */
namespace IXMERO.Tracking
{
	public static class EconomySources
	{
		public const string Camp = "camp";

		public const string Quest = "quest";

		public const string Account = "account";

		public const string Shop = "shop";

		public const string EventShop = "event_shop";

		public const string Equipment = "equipment";

		public const string Hero = "hero";

		public const string Materials = "materials";

		public const string Adventure = "adventure";

		public const string Challenge = "challenge";

		public const string System = "system";

		public const string RetentionSystem = "retention_system";

		/// <summary>
		/// Starts with the full RetentionSystem value plus a suffix, so a prefix match on
		/// "retention_system" would catch both constants.
		/// </summary>
		public const string RetentionSystemFirstWeek = "retention_system_first_week";

		public const string Achievement = "achievement";

		public const string SocialGroup = "social_group";

		public const string Story = "story";

		public const string Battle = "battle";
	}
}
