/// <summary>
/// What happened to a costume (EventGenerator.CostumeEvent, with its data id, instance id and the
/// creature wearing it).
/// </summary>
public enum CostumeEvent
{
	PutCostumeOnServer,
	PutCostumeOffServer,
	PurchasedCostume,
}
