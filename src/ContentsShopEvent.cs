/// <summary>
/// What a contents shop's purchase did (EventGenerator.UpdateContentsShopEvent): a product was
/// bought, or a row asks the others of the same gacha to refresh.
/// </summary>
public enum ContentsShopEvent
{
	PurchaseComplete,
	RequstUpdateShopItem,
}
