/// <summary>
/// Three limit periods; DailyLimit is 0 and therefore the default value.
/// </summary>
public enum PackageShopPopupLimitType
{
	DailyLimit,
	MonthlyLimit,
	LifelyLimit
}
