/// <summary>
/// The contents shops (honor, event coin, guild): the one to open, and the checks and sending of a
/// purchase there.
/// </summary>
public partial class ContentsShopManager
{
	private static ContentsShopManager _instance;

	public static ContentsShopManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ContentsShopManager();
			}
			return _instance;
		}
	}

	public ShopContentMenuType openTabMenu = ShopContentMenuType.None;

	/// <summary>
	/// count of the product can be bought: its purchase limit has room for them, and, in the event
	/// coin shop, the event is the one running and the lord has the coins. The lord is told why not.
	/// The honor and guild shops' currencies are the server's to check.
	/// </summary>
	public bool IsEnablePurchase(ShopContentsData shopContentsData, int count)
	{
		if (shopContentsData == null || count <= 0)
		{
			return false;
		}

		LimitCountPeriodType periodType = (LimitCountPeriodType)shopContentsData.purchaselimittype;
		if (periodType != LimitCountPeriodType.None && Global.IsValidValue(shopContentsData.purchasecountperlimit))
		{
			int purchasedCount = LimitCountManager.instance.GetLimitCount(LimitCountType.ShopPurchaseCount, shopContentsData.shopId);
			if (purchasedCount + count > shopContentsData.purchasecountperlimit)
			{
				ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, null, StringTableManager.GetString(ShopPopupMessage.DailyPurchasedItem));
				return false;
			}
		}

		if (shopContentsData.content == (int)ShopContentMenuType.CoinEvent)
		{
			LordUser lordUser = LordUserManager.instance.lordUser;
			if (shopContentsData.eventCode > 0 && shopContentsData.eventCode != lordUser.eventCoinCode)
			{
				ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, null, StringTableManager.GetString(CoinEventStateType.Ended));
				return false;
			}
			if (lordUser.eventCoin < shopContentsData.purchaseNum * count)
			{
				ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, null, StringTableManager.GetString(RewardType.CoinEvent));
				return false;
			}
		}
		return true;
	}

	public bool PurchaseShopItem(ShopContentsData shopContentsData, int count)
	{
		if (IsEnablePurchase(shopContentsData, count) == false)
		{
			return false;
		}
		SendPurchase(shopContentsData, count);
		return true;
	}

	partial void SendPurchase(ShopContentsData shopContentsData, int count);
}
