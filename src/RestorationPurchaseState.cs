/// <summary>
/// Six states numbered 0 to 5, followed by Count 6 and None 7.
/// </summary>
public enum RestorationPurchaseState
{
	Checking,
	FoundPurchased,
	NotFoundPurchased,
	ProceedRestore,
	Complete,
	Fail,
	Count,
	None
}
