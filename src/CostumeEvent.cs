/// <summary>
/// Costume changes: put on or taken off through the server, or bought.
/// </summary>
public enum CostumeEvent
{
	PutCostumeOnServer,
	PutCostumeOffServer,
	PurchasedCostume,
}
