public partial class ContentsShopManager
{
	/// <summary>
	/// Sends the buy request with the shop id as uppercase hexadecimal.
	/// </summary>
	partial void SendPurchase(ShopContentsData shopContentsData, int count)
	{
		NetworkManager.instance.SendContentsShopBuy(shopContentsData.shopId.ToString("X"), count);
	}
}
