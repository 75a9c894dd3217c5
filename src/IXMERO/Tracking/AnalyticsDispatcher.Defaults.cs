namespace IXMERO.Tracking
{
	public partial class AnalyticsDispatcher
	{
		/// <summary>
		/// Registers the back ends the game ships with: Mixpanel and Unity Analytics. The start class
		/// calls it once.
		/// </summary>
		public void RegisterDefaultServices()
		{
			Register(new MixpanelAnalytics());
			Register(new UnityAnalytics());
		}
	}
}
