using System.Collections.Generic;

namespace IXMERO.Tracking
{
	/// <summary>
	/// An analytics back end (MixpanelAnalytics, UnityAnalytics). AnalyticsDispatcher hands it each
	/// event it accepts in ProcessEvent.
	/// </summary>
	public interface AnalyticsService
	{
		/// <summary>
		/// Whether this back end takes the event at all.
		/// </summary>
		bool ProcessEvent(TrackingEvent trackingEvent);

		/// <summary>
		/// Sends one event; the returned text names the back end (and its result) for the log.
		/// </summary>
		string SendCustomEvent(string eventType, Dictionary<string, object> parameters);

		void SetUserId(string id);
	}
}
