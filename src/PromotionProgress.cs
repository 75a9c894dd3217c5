/// <summary>
/// None is -1, so the default value 0 is Blocked; Max is 2, the count.
/// </summary>
public enum PromotionProgress
{
	None = -1,
	Blocked,
	Ongoing,
	Max
}
