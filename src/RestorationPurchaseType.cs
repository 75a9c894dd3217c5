/// <summary>
/// Auto is 0 and the default; None is 2, not 0.
/// </summary>
public enum RestorationPurchaseType
{
	Auto,
	UserRequest,
	None
}
