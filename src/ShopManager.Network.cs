/// <summary>
/// The shop's requests: buying a product the lord confirmed, and fetching the catalogue to open the
/// shop on a tab.
/// </summary>
public partial class ShopManager
{
	partial void SendPurchase(int shopId)
	{
		purchasingShopID = shopId;
		NetworkManager.instance.SendShopBuy(shopId.ToString("X"), 1);
	}

	partial void GoToShop(ShopUITabMenu shopTab)
	{
		SetOpenUITab(shopTab, -1);
		NetworkManager.instance.SendShopDataList();
	}
}
