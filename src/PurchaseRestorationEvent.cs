/// <summary>
/// Its six names and values 0 to 5 match the first six of RestorationPurchaseState.
/// </summary>
public enum PurchaseRestorationEvent
{
	Checking,
	FoundPurchased,
	NotFoundPurchased,
	ProceedRestore,
	Complete,
	Fail
}
