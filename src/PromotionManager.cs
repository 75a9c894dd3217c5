using System;

/// <summary>
/// The promotion the server runs (GET_PROMOTION): its kind, title and dates; MinValue dates when
/// none runs.
/// </summary>
public class PromotionManager
{
	private static PromotionManager _instance;

	public static PromotionManager instance
	{
		get { return _instance ?? (_instance = new PromotionManager()); }
	}

	public PromotionType promotionType = PromotionType.None;
	public string title = string.Empty;
	public DateTime startDate = DateTime.MinValue;
	public DateTime endedDate = DateTime.MinValue;
}
