public partial class InAppPurchaseManager
{
	/// <summary>
	/// The id goes as uppercase hex, e.g. 255 as "FF".
	/// </summary>
	partial void SendEnableBuy(int shopId)
	{
		NetworkManager.instance.SendShopEnableBuy(shopId.ToString("X"));
	}

	partial void ReportLog(string log)
	{
		LogReporter reporter = LogReporter.instance;
		// Without a reporter the log is lost, because SendLog has already cleared it.
		if (reporter != null)
		{
			reporter.SendLogToServer("IAP", log, UnityEngine.LogType.Log);
		}
	}
}
