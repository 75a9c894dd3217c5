namespace IXMERO.Tracking
{
	public static class TrackingUtil
	{
		/// <summary>
		/// Tells every analytics back end who the player is (the publisher's user id).
		/// </summary>
		public static void AddPlayerId(string playerId)
		{
			if (string.IsNullOrEmpty(playerId))
			{
				return;
			}
			AnalyticsDispatcher.instance.SetUserId(playerId);
		}
	}
}
