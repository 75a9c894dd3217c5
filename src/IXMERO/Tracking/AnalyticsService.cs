using System.Collections.Generic;

namespace IXMERO.Tracking
{
	/// <summary>
	/// An analytics back end (MixpanelAnalytics, UnityAnalytics). AnalyticsDispatcher hands it each
	/// event it accepts in ProcessEvent.
	/// </summary>
	public interface AnalyticsService
	{
		bool ProcessEvent(TrackingEvent trackingEvent);

		string SendCustomEvent(string eventType, Dictionary<string, object> parameters);

		void SetUserId(string id);
	}
}
