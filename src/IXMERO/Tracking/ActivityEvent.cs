namespace IXMERO.Tracking
{
	/// <summary>
	/// Something the player did (ActivityActions): the action, what it was done to, and the part of
	/// the game it happened in.
	/// </summary>
	public class ActivityEvent : TrackingEvent
	{
		public const string EventType = "activity_f";

		public ActivityEvent(string action, string target = null, string context = null)
			: base(EventType)
		{
			SetParameter("action", action);
			SetParameter("target", target);
			SetParameter("context", context);
		}
	}

	/// <summary>
	/// An activity on the adventure side (the dungeon strategy board).
	/// </summary>
	public class AdventureActivityEvent : ActivityEvent
	{
		public AdventureActivityEvent(string action, string target = null)
			: base(action, target, ScreenNames.Adventure)
		{
		}
	}

	/// <summary>
	/// An activity on the hero side (the hero strategy board).
	/// </summary>
	public class HeroActivityEvent : ActivityEvent
	{
		public HeroActivityEvent(string action, string target = null)
			: base(action, target, ScreenNames.Hero)
		{
		}
	}

	public class FriendEvent : ActivityEvent
	{
		public FriendEvent(string action, string context)
			: base(action, null, context)
		{
		}
	}

	public class ScreenActivityEvent : ActivityEvent
	{
		public ScreenActivityEvent(string screenName)
			: base(ActivityActions.ScreenView, screenName)
		{
		}
	}

	/// <summary>
	/// A sign of life while the asset download runs.
	/// </summary>
	public class AssetDownloadHeartBeatEvent : ActivityEvent
	{
		public AssetDownloadHeartBeatEvent()
			: base(ActivityActions.AssetDownloadHeartBeat)
		{
		}
	}
}
