/// <summary>
/// The currency a price is paid in (ShopManager.CheckCostAndGuidanceShop).
/// </summary>
public enum CostType
{
	Gold,
	Cash,
	ManaStone,
	Coin,
	FriendshipPoint,
	Stamina,
}
