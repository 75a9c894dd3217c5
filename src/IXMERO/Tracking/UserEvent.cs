namespace IXMERO.Tracking
{
	/// <summary>
	/// A change of the player's account, such as a new nickname.
	/// </summary>
	public class UserEvent : TrackingEvent
	{
		public const string EventType = "user_f";

		public UserEvent(string action, string username)
			: base(EventType)
		{
			SetParameter("action", action);
			SetParameter("username", username);
		}

		public static void SendNewUsername()
		{
			new UserEvent("rename", LordUserManager.instance.lordUser.nickName).Send();
		}
	}
}
