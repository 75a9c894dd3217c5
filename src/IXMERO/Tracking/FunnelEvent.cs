namespace IXMERO.Tracking
{
	/// <summary>
	/// A step of the new player funnel. Back ends read the step from "funnel_step" (MixpanelAnalytics
	/// and UnityAnalytics name the event fn_&lt;step&gt;).
	/// </summary>
	public class FunnelEvent : TrackingEvent
	{
		public const string EventType = "funnel_f";

		public FunnelEvent(string funnelStep)
			: base(EventType)
		{
			SetParameter("funnel_step", funnelStep);
		}

		public static void SendImmediatly(string funnelStep)
		{
			new FunnelEvent(funnelStep).Send();
		}
	}
}
