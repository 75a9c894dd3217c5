/*
 * Holds the shop's session state. This covers the tab to open on, the product awaiting a buy
 * reply, the chosen count, first purchases, timed sale and set equipment events, and one granted
 * in-app purchase awaiting its message. purchasingShopID links the parts: a buy sets it,
 * ShowCompletePurchaseMessageBox reads it to decide whether the lord gets a completion box and
 * then resets it, and ShowStoredPurchaseMessage sets it so a stored store purchase counts as the
 * lord's own. The events are saved to and loaded from ES2 as JSON. Message boxes gather a message,
 * price and extra lines into one text for MessageBoxManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The shop's state, and the shop's message boxes and prices.
/// </summary>
public partial class ShopManager
{
	/// <summary>
	/// A plain object created on first access, not a Unity component, so it lives for the whole
	/// process.
	/// </summary>
	private static ShopManager _instance;

	public static ShopManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ShopManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// An in-app purchase the server granted, kept until the store has consumed it (its message is
	/// shown then).
	/// </summary>
	public class IABCompleteInfo
	{
		/// <summary>
		/// -1 means no purchase is stored.
		/// </summary>
		public int shopID = -1;
		public Result_SHOP_BUY result;
	}

	private const string EventCacheFile = "ShopEventInfo";
	private const string EventSetEquipCacheFile = "ShopEventSetEquip";

	private readonly List<ShopSellTime> _eventInfos = new List<ShopSellTime>();
	private readonly List<ShopSetEquipEvent> _eventSetEquips = new List<ShopSetEquipEvent>();
	/// <summary>
	/// A set, so adding the same shop code twice keeps one entry.
	/// </summary>
	private readonly HashSet<int> _firstPurchases = new HashSet<int>();
	private readonly List<ShopData> _promotionDatas = new List<ShopData>();
	private readonly IABCompleteInfo _iabCompleteMessage = new IABCompleteInfo();

	private ShopUITabMenu _openTabMenu = ShopUITabMenu.None;
	/// <summary>
	/// Kept at 1 or more by SetPotionCountData; IsEnablePurchasePrice multiplies each price by it.
	/// </summary>
	private int _potionCount = 1;

	/// <summary>
	/// The catalogue version the device holds (GET_SHOP_LIST shop_time_idx).
	/// </summary>
	public int shopOpenTimeIdx;

	public bool isNeedLoadShopDataCache = true;

	public DateTime openShopLocalTime = DateTime.MinValue;

	/// <summary>
	/// The product being bought; -1 when no purchase is waiting for its reply.
	/// </summary>
	public int purchasingShopID = -1;

	public int monthTier;
	public int totalTier;

	public ShopUITabMenu openTabMenu { get { return _openTabMenu; } }

	public int PotionCount { get { return _potionCount; } }

	public IABCompleteInfo IABCompleteMessage { get { return _iabCompleteMessage; } }

	public void SetOpenUITab(ShopUITabMenu tabMenu, int focusShopId = -1)
	{
		// ShopGUI reads this tab when it opens, so the tab must be set before the shop window
		// opens.
		_openTabMenu = tabMenu;
	}

	public void SetPotionCountData(int count, int unitPrice, int totalPrice)
	{
		// A count of 0 or less becomes 1: SetPotionCountData(0, ...) leaves PotionCount at 1.
		_potionCount = Math.Max(1, count);
	}

	#region First purchases
	public void AddFirstPurchase(int shopCode)
	{
		_firstPurchases.Add(shopCode);
	}

	public bool IsHaveFirstPurchase(int shopCode)
	{
		return _firstPurchases.Contains(shopCode);
	}
	#endregion

	#region Timed sales and set equipment events
	public void AddEventInfo(ShopSellTime eventInfo)
	{
		if (eventInfo != null)
		{
			_eventInfos.Add(eventInfo);
		}
	}

	public void ClearEventInfo()
	{
		_eventInfos.Clear();
	}

	public void AddEventSetEquip(ShopSetEquipEvent eventSetEquip)
	{
		if (eventSetEquip != null)
		{
			_eventSetEquips.Add(eventSetEquip);
		}
	}

	public void ClearEventSetEquip()
	{
		_eventSetEquips.Clear();
	}

	public void SaveEventCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_eventInfos), EventCacheFile);
	}

	public void LoadEventCache()
	{
		// Cleared first, so a missing or unreadable file leaves no events rather than the old
		// ones.
		_eventInfos.Clear();
		if (ES2.Exists(EventCacheFile) == false)
		{
			return;
		}
		List<ShopSellTime> saved = UtilFunc.JsonDeserialize<List<ShopSellTime>>(ES2.Load<string>(EventCacheFile));
		if (saved != null)
		{
			_eventInfos.AddRange(saved);
		}
	}

	public void SaveEventSetEquipCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_eventSetEquips), EventSetEquipCacheFile);
	}

	public void LoadEventSetEquipCache()
	{
		// Cleared first, so a missing or unreadable file leaves no events rather than the old
		// ones.
		_eventSetEquips.Clear();
		if (ES2.Exists(EventSetEquipCacheFile) == false)
		{
			return;
		}
		List<ShopSetEquipEvent> saved = UtilFunc.JsonDeserialize<List<ShopSetEquipEvent>>(ES2.Load<string>(EventSetEquipCacheFile));
		if (saved != null)
		{
			_eventSetEquips.AddRange(saved);
		}
	}
	#endregion

	#region Promotions

	public void RemoveAllPromotionData()
	{
		_promotionDatas.Clear();
	}
	#endregion

	#region Prices
	public string GetCurrencyCode()
	{
		try
		{
			// CurrentRegion can throw ArgumentException; the code is then empty.
			return RegionInfo.CurrentRegion.ISOCurrencySymbol;
		}
		catch (ArgumentException)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// A product's real-money price (ShopData.cashPrice) in the store's currency.
	/// </summary>
	public double GetRealPrice(int cashPrice)
	{
		return cashPrice;
	}

	/// <summary>
	/// The price as the string table writes national prices, or "price currency".
	/// </summary>
	public string GetRealPriceString(int cashPrice)
	{
		double price = GetRealPrice(cashPrice);
		string format = StringTableManager.GetString(ShopPopupMessage.ItemNationalPrice);
		// A table format with a placeholder takes the price; otherwise the price is followed by
		// the currency code.
		if (format.Contains("{0}"))
		{
			return string.Format(format, price);
		}
		// Trim drops the trailing space when the code is empty: 1200 with code "KRW" gives "1200
		// KRW", and with no code gives "1200".
		return string.Format("{0} {1}", price, GetCurrencyCode()).Trim();
	}
	#endregion

	#region Message boxes
	/// <summary>
	/// A shop box: a question (NormalPopupGUI, OK and Cancel unless told otherwise) or a notice that
	/// a purchase is done (CompletedPopupGUI, OK). The price and the extra text go on lines of their
	/// own under the message.
	/// </summary>
	public void OpenShopMessageBox(OpenMessageBoxType openType, MessageBoxData.DelegateResultHanlder resultHandler, string message,
		string priceText = "", string subText = "", string iconName = "", int count = 0, string countText = "",
		MessageBoxShowType? buttonType = null, string okButtonText = null, string cancelButtonText = null)
	{
		// A null message becomes empty, and each non-empty extra text goes on its own line in the
		// order price, sub text, count text.
		string text = message ?? string.Empty;
		if (string.IsNullOrEmpty(priceText) == false)
		{
			text += "\n" + priceText;
		}
		if (string.IsNullOrEmpty(subText) == false)
		{
			text += "\n" + subText;
		}
		if (string.IsNullOrEmpty(countText) == false)
		{
			text += "\n" + countText;
		}

		MessageBoxShowType showType;
		if (buttonType.HasValue)
		{
			showType = buttonType.Value;
		}
		else
		{
			showType = openType == OpenMessageBoxType.NormalPopupGUI ? MessageBoxShowType.OK_CANCEL : MessageBoxShowType.OK;
		}

		MessageBoxData data = new MessageBoxData();
		data.SetMessageBoxData(text, resultHandler, showType, okButtonText, cancelButtonText);
		MessageBoxManager manager = MessageBoxManager.instance;
		// With no message box manager the box is logged and dropped, so its handler is never
		// called.
		if (manager == null)
		{
			UnityEngine.Debug.LogWarning("No message box to show: " + text);
			return;
		}
		manager.RequestOpen(ref data);
	}

	public void ShowCompletePurchaseMessageBox(int shopCode, Result_SHOP_BUY result, bool isContentsShop, ShopContentsData shopContentsData)
	{
		// Read before the reset below, which clears the waiting purchase on every completion,
		// whoever made the purchase.
		bool isOwnPurchase = purchasingShopID == shopCode;
		purchasingShopID = -1;

		// A contents shop purchase shows its box and raises its event only when the row is given,
		// and it returns without the shop buy event.
		if (isContentsShop)
		{
			if (shopContentsData != null)
			{
				OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, OnCompletedPurchaseMessageResult,
					string.Format(StringTableManager.GetString(ShopPopupMessage.CompletedItemBuy), shopContentsData.name));
				EventGenerator.instance.UpdateContentsShopEvent(ContentsShopEvent.PurchaseComplete, shopContentsData.shopId, shopContentsData.resourceId);
			}
			return;
		}

		if (isOwnPurchase)
		{
			ShopData shopData = ShopDataManager.GetData(shopCode);
			// A product missing from the table is named by its id in hex, so 255 shows as "FF".
			string name = shopData != null ? shopData.name : shopCode.ToString("X");
			OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, OnCompletedPurchaseMessageResult,
				string.Format(StringTableManager.GetString(ShopPopupMessage.CompletedItemBuy), name));
		}

		// Raised for every shop product completion, whether or not a box was shown.
		EventGenerator.instance.UpdateShopBuyComplete(shopCode, result);
	}

	private void OnCompletedPurchaseMessageResult(MessageBoxResult result)
	{
		// Only OK plays the reward; any other result leaves it unplayed.
		if (result.resultType != MessageBoxResultType.OK)
		{
			return;
		}
		RewardPopupManager.instance.PlayReward();
	}

	public void StorePurchasedInfo(int shopCode, Result_SHOP_BUY result)
	{
		// One slot: a later purchase overwrites one not yet shown.
		_iabCompleteMessage.shopID = shopCode;
		_iabCompleteMessage.result = result;
	}

	public void ShowStoredPurchaseMessage(int shopCode)
	{
		// Nothing happens unless the shop code is valid and matches the stored purchase.
		if (Global.IsInvalidValue(shopCode) || _iabCompleteMessage.shopID != shopCode)
		{
			return;
		}

		Result_SHOP_BUY result = _iabCompleteMessage.result;
		// The slot is emptied before the box is shown, so a second call for the same code does
		// nothing.
		_iabCompleteMessage.shopID = -1;
		_iabCompleteMessage.result = null;
		// The lord bought it himself: it gets its completion box.
		purchasingShopID = shopCode;
		ShowCompletePurchaseMessageBox(shopCode, result, false, null);
	}
	#endregion
}
