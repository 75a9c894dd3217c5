/*
 * Holds activity action names as string constants for tracking. Because they are const, each value
 * is copied into calling code at compile time, so a changed value reaches callers only after they
 * are rebuilt.
 */
namespace IXMERO.Tracking
{
	public static class ActivityActions
	{
		public const string UserRegistration = "nx_user_register";

		public const string ScreenView = "nx_screenview";

		public const string AssetDownloadHeartBeat = "nx_asset_download_heartbeat";

		public const string SendFriendRequest = "send_friend_request";

		public const string AcceptFriendRequest = "accept_friend_request";

		/// <summary>
		/// A composite format string that needs one argument: string.Format(Engagement, Facebook)
		/// would yield "facebook_engagement".
		/// </summary>
		public const string Engagement = "{0}_engagement";

		public const string Facebook = "facebook";

		public const string Twitter = "twitter";

		public const string InviteFriends = "invite_friends";

		public const string StartQuest = "start_quest";

		public const string ReportIn = "report_in";

		public const string StartAutoRetryBattle = "start_auto_retry_battle";

		public const string ViewStartegy = "view_strategy";

		public const string SubmitStrategy = "submit_strategy";

		public const string UpVoteStrategy = "upvote_strategy";

		public const string DownVoteStrategy = "downvote_strategy";

		public const string ReviewSkip = "review_skip";

		public const string ReviewLater = "review_later";

		public const string ReviewAccept = "review_accept";

		public const string CraftAlchemy = "craft_alchemy";
	}
}
