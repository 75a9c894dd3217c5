/// <summary>
/// The shop's purchase checks, made before a purchase is sent: the lord can pay the price, the
/// product's purchase limit is not reached, and the inventory the product goes to has room. Each
/// failed check tells the lord (and may offer the way out: the shop, a bigger inventory). The server
/// checks again; these only spare it requests it would refuse.
/// </summary>
public partial class ShopManager
{
	public int GetLordCost(CostType costType)
	{
		LordUser lordUser = LordUserManager.instance.lordUser;
		switch (costType)
		{
			case CostType.Gold: return lordUser.gold;
			case CostType.Cash: return lordUser.cash;
			case CostType.ManaStone: return lordUser.manaStone;
			case CostType.Coin: return lordUser.coin;
			case CostType.FriendshipPoint: return lordUser.friendShipPoint;
			case CostType.Stamina: return lordUser.stamina;
			default: return 0;
		}
	}

	/// <summary>
	/// The lord has price of the currency. If not, he is told, and where the shop sells the currency
	/// he is asked whether to go there (with guidanceMessage, or the currency's own question when
	/// None).
	/// </summary>
	public bool CheckCostAndGuidanceShop(CostType costType, int price, ShopPopupMessage guidanceMessage = ShopPopupMessage.None)
	{
		if (price <= GetLordCost(costType))
		{
			return true;
		}

		ShopUITabMenu shopTab = GetShopTabSelling(costType);
		if (guidanceMessage == ShopPopupMessage.None)
		{
			guidanceMessage = GetLackMessage(costType);
		}

		string message = guidanceMessage != ShopPopupMessage.None ? StringTableManager.GetString(guidanceMessage) : StringTableManager.GetString(costType);
		if (shopTab == ShopUITabMenu.None)
		{
			OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, null, message);
		}
		else
		{
			OpenShopMessageBox(OpenMessageBoxType.NormalPopupGUI, result =>
			{
				if (result.resultType == MessageBoxResultType.OK)
				{
					GoToShop(shopTab);
				}
			}, message);
		}
		return false;
	}

	private static ShopUITabMenu GetShopTabSelling(CostType costType)
	{
		switch (costType)
		{
			case CostType.Cash: return ShopUITabMenu.Jewel;
			case CostType.Gold: return ShopUITabMenu.Gold;
			default: return ShopUITabMenu.None;
		}
	}

	private static ShopPopupMessage GetLackMessage(CostType costType)
	{
		switch (costType)
		{
			case CostType.Cash: return ShopPopupMessage.DoYouBuyCash;
			case CostType.Gold: return ShopPopupMessage.DoYouBuyGold;
			case CostType.ManaStone: return ShopPopupMessage.DoYouBuyManastone;
			case CostType.FriendshipPoint: return ShopPopupMessage.NotEnoughFriendPoint;
			default: return ShopPopupMessage.None;
		}
	}

	partial void GoToShop(ShopUITabMenu shopTab);

	public void PurchaseShopData(int shopId, string message)
	{
		ShopData shopData = ShopDataManager.GetData(shopId);
		if (shopData == null)
		{
			return;
		}

		string priceText = shopData.gamecashPrice > 0
			? string.Format(StringTableManager.GetString(ShopPopupMessage.ItemJewelPrice), shopData.gamecashPrice)
			: string.Empty;

		OpenShopMessageBox(OpenMessageBoxType.NormalPopupGUI, result =>
		{
			if (result.resultType != MessageBoxResultType.OK)
			{
				return;
			}
			if (Global.IsValidValue(purchasingShopID))
			{
				return;
			}
			SetPotionCountData(1, shopData.gamecashPrice, shopData.gamecashPrice);
			if (IsEnablePurchasePrice(shopData) == false || IsEnableDailyPurchase(shopId) == false)
			{
				return;
			}
			SendPurchase(shopId);
		}, message, priceText);
	}

	partial void SendPurchase(int shopId);

	/// <summary>
	/// The lord can pay the product's game prices for the count chosen (PotionCount): its jewels,
	/// friendship points and coins. The real-money price is the store's to take. A missing product
	/// cannot be bought.
	/// </summary>
	public bool IsEnablePurchasePrice(ShopData shopData)
	{
		if (shopData == null)
		{
			return false;
		}

		int count = PotionCount;
		if (shopData.gamecashPrice > 0 && CheckCostAndGuidanceShop(CostType.Cash, shopData.gamecashPrice * count) == false)
		{
			return false;
		}
		if (shopData.friendPrice > 0 && CheckCostAndGuidanceShop(CostType.FriendshipPoint, shopData.friendPrice * count) == false)
		{
			return false;
		}
		if (shopData.coinPrice > 0 && CheckCostAndGuidanceShop(CostType.Coin, shopData.coinPrice * count) == false)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The product's purchase limit (per day, month or ever) is not reached; a product with no limit
	/// always passes. When reached, the lord is told (isShowAlarm).
	/// </summary>
	public bool IsEnableDailyPurchase(int shopId, bool isShowAlarm = true)
	{
		ShopData shopData = ShopDataManager.GetData(shopId);
		if (shopData == null)
		{
			return false;
		}

		LimitCountPeriodType periodType = (LimitCountPeriodType)shopData.purchaselimittype;
		if (periodType == LimitCountPeriodType.None || Global.IsInvalidValue(shopData.purchaselimittype) || Global.IsInvalidValue(shopData.purchasecountperlimit))
		{
			return true;
		}

		int purchasedCount = LimitCountManager.instance.GetLimitCount(LimitCountType.ShopPurchaseCount, shopId);
		if (purchasedCount < shopData.purchasecountperlimit)
		{
			return true;
		}

		if (isShowAlarm)
		{
			switch (periodType)
			{
				case LimitCountPeriodType.Daily:
					AlarmManager.instance.AlarmClientMessage(ClientMessage.PurchaseLimitOverDaily);
					break;
				case LimitCountPeriodType.Monthly:
					AlarmManager.instance.AlarmClientMessage(ClientMessage.PurchaseLimitOverMonthly);
					break;
				default:
					AlarmManager.instance.AlarmClientMessage(ClientMessage.PurchaseLimitOverLifely);
					break;
			}
		}
		return false;
	}

	public bool IsCanPurchaseEquipment()
	{
		InventoryEquipmentManager inventory = InventoryEquipmentManager.instance;
		if (inventory.items.Count < inventory.maxCount)
		{
			return true;
		}
		ProcessAskExpandEquipmentInven();
		return false;
	}

	public bool IsCanPurchaseMonster(int count)
	{
		InventoryMonsterManager inventory = InventoryMonsterManager.instance;
		if (inventory.items.Count + count <= inventory.maxCount)
		{
			return true;
		}
		ProcessAskExpandMonsterInven();
		return false;
	}

	public void ProcessAskExpandEquipmentInven()
	{
		AskExpandInventory(ShopCategory.ExpandEquipInven, ShopPopupMessage.ExtendEquipInventory);
	}

	public void ProcessAskExpandMonsterInven()
	{
		AskExpandInventory(ShopCategory.ExpandMonInven, ShopPopupMessage.ExtendMonInventory);
	}

	private void AskExpandInventory(ShopCategory category, ShopPopupMessage message)
	{
		purchasingShopID = -1;
		foreach (ShopData shopData in ShopDataManager.GetDatasWithCategory((int)category))
		{
			PurchaseShopData(shopData.shopId, StringTableManager.GetString(message));
			return;
		}
		AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(message));
	}
}
