/*
 * Drives Google Play billing for shop purchases and for restoring purchases that were paid for but
 * never consumed. Purchase and RestorationConsume both go through Connect, which loads the store
 * or re-fetches product details. OnRecieveProductsFinised then either starts the paid purchase for
 * reserveShopID or collects owned purchases into recoveryInfoList. Restoration works through that
 * list from the head: NextRestoration reports the head to the game server, Consume checks and pops
 * it, and OnProductConsumed calls NextRestoration again until the list is empty.
 * InAppPurchaseManager.restorationPurchaseType selects the mode, and IABTransaction is raised
 * before store requests and lowered in their callbacks.
 */
using System;
using System.Collections.Generic;
using UnionAssets.FLE;
public class GoogleInAppPurchase : InAppPurchase
{
	/// <summary>
	/// Owned purchases waiting to be restored, in scan order. Only the head is reported to the
	/// server, and Consume removes it when the consumed product matches.
	/// </summary>
	private List<RecoveryPurchaseInfo> recoveryInfoList = new List<RecoveryPurchaseInfo>();
	/// <summary>
	/// Shop table ID waiting for the store to be ready, where -1 means none. It is reset after
	/// every successful product-details scan and by ClearRestoration.
	/// </summary>
	private int reserveShopID = -1;
	/// <summary>
	/// Registers every Google product ID on each call. If billing is not yet connected, it
	/// subscribes to the store events and calls loadStore, whose setup callback then retrieves
	/// product details; if billing is already connected, it retrieves the details directly. In both
	/// cases the work continues in OnRecieveProductsFinised.
	/// </summary>
	public void Connect()
	{
		foreach (ProductCodeGoogle current in ProductCodeGoogleManager.instance.data)
		{
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(current.productId);
		}
		if (!SA_Singleton<AndroidInAppPurchaseManager>.instance.IsConnectd)
		{
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", new DataEventHandlerFunction(this.OnProductPurchased));
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", new DataEventHandlerFunction(this.OnProductConsumed));
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_retrieve_produc_finished", new DataEventHandlerFunction(this.OnRecieveProductsFinised));
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", new DataEventHandlerFunction(this.OnBillingConnected));
			SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.Connect loadStore");
		}
		else
		{
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.Connect retrieveProducDetails");
		}
	}
	/// <summary>
	/// Ignored while a restoration is running. The ID is only reserved here; the store purchase
	/// itself starts in OnRecieveProductsFinised, after owned purchases have been checked for the
	/// same product.
	/// </summary>
	public void Purchase(int shopTableID)
	{
		if (InAppPurchaseManager.instance.restorationPurchaseType != RestorationPurchaseType.None)
		{
			return;
		}
		this.reserveShopID = shopTableID;
		InAppPurchaseManager.instance.IABTransaction = true;
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.Purchase : " + shopTableID.ToString("X"));
		this.Connect();
	}
	/// <summary>
	/// During restoration the list head must be the same product as shopCode. A match pops the head
	/// before consuming; a mismatch drops the whole list and reports Fail without consuming
	/// anything. With an empty list the product is simply consumed.
	/// </summary>
	public void Consume(string shopCode, bool needReport)
	{
		int num = DataFunc.ConvertHexU32(shopCode);
		string productID = InAppPurchaseManager.instance.GetProductID(num);
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.Consume#1 : " + shopCode);
		if (this.recoveryInfoList.Count > 0)
		{
			if (this.recoveryInfoList[0].productId != productID)
			{
				InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.Consume#2 : " + this.recoveryInfoList[0].productId + " " + productID);
				InAppPurchaseManager.instance.SendLog();
				this.recoveryInfoList.Clear();
				EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Fail);
				return;
			}
			this.recoveryInfoList.RemoveAt(0);
		}
		InAppPurchaseManager.instance.IABTransaction = true;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(productID);
	}
	/// <summary>
	/// Only one restoration runs at a time, so a call made while one is active returns after the
	/// first log line and changes nothing.
	/// </summary>
	public void RestorationConsume(RestorationPurchaseType restorationType)
	{
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.RestorationConsume#1 : " + restorationType.ToString());
		if (InAppPurchaseManager.instance.restorationPurchaseType != RestorationPurchaseType.None)
		{
			return;
		}
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.RestorationConsume#3");
		// Set before Connect, because OnRecieveProductsFinised reads this mode to decide whether
		// to queue owned purchases or to start the reserved purchase.
		InAppPurchaseManager.instance.restorationPurchaseType = restorationType;
		InAppPurchaseManager.instance.IABTransaction = true;
		this.Connect();
		EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Checking);
	}
	/// <summary>
	/// Reports the list head to the game server, using the serialized RecoveryPurchaseInfo as sign
	/// data. The head stays in the list until Consume pops it. An empty list ends restoration with
	/// Complete.
	/// </summary>
	public void NextRestoration()
	{
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.NextRestoration#1");
		EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.ProceedRestore);
		if (this.recoveryInfoList.Count <= 0)
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.NextRestoration#2");
			InAppPurchaseManager.instance.ClearRestoration();
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Complete);
			return;
		}
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.NextRestoration#3");
		RecoveryPurchaseInfo recoveryPurchaseInfo = this.recoveryInfoList[0];
		string shopCodeFromPayload = RestorePayload.GetShopCodeFromPayload(recoveryPurchaseInfo.developerPayload);
		this.SendShopBuyCash(recoveryPurchaseInfo.productId, shopCodeFromPayload, UtilFunc.JsonSerialize(recoveryPurchaseInfo));
	}
	/// <summary>
	/// Resets only this object's queue and reservation;
	/// InAppPurchaseManager.restorationPurchaseType is not touched here.
	/// </summary>
	public void ClearRestoration()
	{
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.ClearRestoration");
		this.recoveryInfoList.Clear();
		this.reserveShopID = -1;
	}
	/// <summary>
	/// Starts the store purchase with a JSON RestorePayload as the developer payload. The lord ID
	/// and server-URL hash inside it are what OnRecieveProductsFinised later compares to decide
	/// whether an owned purchase belongs to this lord on this server. An unknown product ID reports
	/// Fail and buys nothing.
	/// </summary>
	private void PurchaseByRealMoney(int shopID)
	{
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.PurchaseByRealMoney#1 : " + shopID.ToString("X"));
		string productID = InAppPurchaseManager.instance.GetProductID(shopID);
		if (string.IsNullOrEmpty(productID))
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.PurchaseByRealMoney#2 : ");
			InAppPurchaseManager.instance.SendLog();
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Fail);
			return;
		}
		RestorePayload restorePayload = new RestorePayload();
		restorePayload.lordID = LordUserManager.instance.lordData.lordID;
		restorePayload.serverHashCode = UtilFunc.GetStableHashCode(NetworkDefine.urlGameServer);
		restorePayload.shopTableID = shopID;
		InAppPurchaseManager.instance.IABTransaction = true;
		AndroidNative.purchase(productID, UtilFunc.JsonSerialize(restorePayload));
		// Funnel statistics are recorded only for package-shop items, with the shop ID in hex as
		// the action.
		if (GameStatistics.instance.IsPackageShopFunnel(shopID))
		{
			string action = shopID.ToString("X");
			GameStatistics.instance.PackageShop("Funnel_03_InAppPurchaseWindow", action);
		}
	}
	/// <summary>
	/// Sends the purchase to the game server with the country, the item's real price as text and
	/// the currency code, all looked up through the hex shop code. signData is the store's original
	/// JSON for a new purchase, or a serialized RecoveryPurchaseInfo during restoration.
	/// </summary>
	private void SendShopBuyCash(string productID, string shopCode, string signData)
	{
		InAppPurchaseManager.instance.AddLog(string.Concat(new string[]
		{
			"GoogleInAppPurchase.SendShopBuyCash : ",
			productID,
			", ",
			shopCode
		}));
		GoogleProductTemplate productDetails = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(productID);
		int shopCode2 = DataFunc.ConvertHexU32(shopCode);
		ShopData data = ShopDataManager.GetData(shopCode2);
		NetworkManager.instance.SendShopCashBuy(shopCode, GameConfig.instance.country, ShopManager.instance.GetRealPrice(data.cashPrice).ToString(), ShopManager.instance.GetCurrencyCode(), signData, string.Empty);
	}
	/// <summary>
	/// Unsubscribes itself first, so each loadStore setup result is handled once. On failure it
	/// lowers IABTransaction here, because no product-details callback will follow; on success it
	/// goes on to retrieve product details.
	/// </summary>
	private void OnBillingConnected(CEvent e)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", new DataEventHandlerFunction(this.OnBillingConnected));
		BillingResult billingResult = e.data as BillingResult;
		if (!billingResult.isSuccess)
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnBillingConnected : " + billingResult.message);
			InAppPurchaseManager.instance.SendLog();
			InAppPurchaseManager.instance.IABTransaction = false;
			this.LogBillingResult(billingResult, "OnBillingConnected, Fail to connect google billing server");
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Fail);
			return;
		}
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnBillingConnected");
		SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
	}
	private void OnRecieveProductsFinised(CEvent e)
	{
		// Lowered before the scan; PurchaseByRealMoney raises it again if a purchase follows.
		InAppPurchaseManager.instance.IABTransaction = false;
		BillingResult billingResult = e.data as BillingResult;
		if (!billingResult.isSuccess)
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised : " + billingResult.message);
			InAppPurchaseManager.instance.SendLog();
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Fail);
			this.LogBillingResult(billingResult, "OnRecieveProductsFinised, Fail to recieve product");
			return;
		}
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised");
		// Rebuilt from the inventory on every scan, so entries from an earlier scan never carry
		// over.
		this.recoveryInfoList.Clear();
		this.LogBillingResult(billingResult, null);
		string text = string.Empty;
		// Hash of the current game server URL, compared with the hash PurchaseByRealMoney stored
		// in each payload.
		int hashCode = UtilFunc.GetStableHashCode(NetworkDefine.urlGameServer);
		// text holds the reserved product ID, or stays empty when nothing is reserved.
		if (Global.IsValidValue(this.reserveShopID))
		{
			text = InAppPurchaseManager.instance.GetProductID(this.reserveShopID);
		}
		foreach (ProductCodeGoogle current in ProductCodeGoogleManager.instance.data)
		{
			string productId = current.productId;
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised#2");
			if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(productId))
			{
				GooglePurchaseTemplate purchaseDetails = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetPurchaseDetails(productId);
				try
				{
					RestorePayload restorePayload = UtilFunc.JsonDeserialize<RestorePayload>(purchaseDetails.developerPayload);
					// Purchase mode: if the product about to be bought is already owned, the user
					// is warned and the purchase is aborted. The warning depends on whether the
					// payload hash matches this server. Other owned products are skipped.
					if (InAppPurchaseManager.instance.restorationPurchaseType == RestorationPurchaseType.None)
					{
						if (productId.CompareTo(text) == 0)
						{
							this.reserveShopID = -1;
							if (restorePayload.serverHashCode == hashCode)
							{
								AlarmManager.instance.AlarmClientMessage(ClientMessage.ShopHaveSameShopDataToRestore, null, false);
							}
							else
							{
								AlarmManager.instance.AlarmClientMessage(ClientMessage.ShopHaveSameShopDataToRestoreOnOtherServer, null, false);
							}
							this.recoveryInfoList.Clear();
							return;
						}
						continue;
					}
					else
					{
						// Restoration mode: only purchases made by this lord on this game server
						// are queued.
						if (restorePayload.lordID != LordUserManager.instance.lordData.lordID)
						{
							continue;
						}
						if (restorePayload.serverHashCode != hashCode)
						{
							continue;
						}
					}
				}
				catch (Exception)
				{
				}
				// A payload that fails to deserialize lands in the empty catch and skips the
				// checks above, so that purchase is queued too. In purchase mode the list is
				// cleared below in any case.
				RecoveryPurchaseInfo recoveryPurchaseInfo = new RecoveryPurchaseInfo();
				recoveryPurchaseInfo.orderId = purchaseDetails.orderId;
				recoveryPurchaseInfo.packageName = purchaseDetails.packageName;
				recoveryPurchaseInfo.productId = purchaseDetails.SKU;
				recoveryPurchaseInfo.purchaseTime = (long)purchaseDetails.time;
				recoveryPurchaseInfo.state = (int)purchaseDetails.state;
				recoveryPurchaseInfo.purchaseToken = purchaseDetails.token;
				recoveryPurchaseInfo.developerPayload = purchaseDetails.developerPayload;
				this.recoveryInfoList.Add(recoveryPurchaseInfo);
				InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised#4 : " + recoveryPurchaseInfo.orderId);
			}
		}
		// Purchase mode: no conflicting owned product was found, so the reserved purchase starts
		// now.
		if (InAppPurchaseManager.instance.restorationPurchaseType == RestorationPurchaseType.None)
		{
			if (Global.IsValidValue(this.reserveShopID))
			{
				this.PurchaseByRealMoney(this.reserveShopID);
			}
			this.reserveShopID = -1;
			this.recoveryInfoList.Clear();
			return;
		}
		// Restoration mode: if purchases were found, the restoration window opens and waits for
		// the user. If none were found, the window opens only for a user-requested restoration,
		// and restoration is cleared.
		this.reserveShopID = -1;
		if (this.recoveryInfoList.Count > 0)
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised#5 : recoveryInfoList.Count > 0");
			GUIManager.instance.OpenWindow(WindowType.PurchaseRestoration);
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.FoundPurchased);
		}
		else
		{
			if (InAppPurchaseManager.instance.restorationPurchaseType == RestorationPurchaseType.UserRequest)
			{
				InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised#6 : RestorationPurchaseType.UserRequest");
				GUIManager.instance.OpenWindow(WindowType.PurchaseRestoration);
			}
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnRecieveProductsFinised#7 : NotFoundPurchased");
			InAppPurchaseManager.instance.ClearRestoration();
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.NotFoundPurchased);
		}
	}
	/// <summary>
	/// On failure, response 7 starts a user-requested restoration, and response -1002 with a
	/// null-data message shows a restore prompt. On success the purchase is sent to the game server
	/// and the purchase statistics are recorded.
	/// </summary>
	private void OnProductPurchased(CEvent e)
	{
		InAppPurchaseManager.instance.IABTransaction = false;
		BillingResult billingResult = e.data as BillingResult;
		if (!billingResult.isSuccess)
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnProductPurchased : " + billingResult.message);
			InAppPurchaseManager.instance.SendLog();
			this.LogBillingResult(billingResult, "OnProductPurchased, Fail to purchase product");
			if (billingResult.response == 7)
			{
				InAppPurchaseManager.instance.RestorationConsume(RestorationPurchaseType.UserRequest);
			}
			else if (billingResult.response == -1002)
			{
				if (!string.IsNullOrEmpty(billingResult.message) && billingResult.message.Contains("Null data in IAB result"))
				{
					AlarmManager.instance.AlarmClientMessage(ClientMessage.IABNeedRestore, null, false);
				}
			}
			return;
		}
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnProductPurchased");
		this.LogBillingResult(billingResult, null);
		// The shop code comes from the purchase payload, not from reserveShopID, which was already
		// reset after the scan.
		string shopCodeFromPayload = RestorePayload.GetShopCodeFromPayload(billingResult.purchase.developerPayload);
		string sKU = billingResult.purchase.SKU;
		this.SendShopBuyCash(sKU, shopCodeFromPayload, billingResult.purchase.originalJson);
		int shopCode = DataFunc.ConvertHexU32(shopCodeFromPayload);
		ShopData data = ShopDataManager.GetData(shopCode);
		double realPrice = ShopManager.instance.GetRealPrice(data.cashPrice);
		GameStatistics.instance.SendPurchaseResult(shopCodeFromPayload, realPrice, billingResult.purchase.orderId);
		if (GameStatistics.instance.IsPackageShopFunnel(shopCode))
		{
			GameStatistics.instance.PackageShop("Funnel_04_PurchaseCompleted", shopCodeFromPayload);
		}
	}
	private void OnProductConsumed(CEvent e)
	{
		InAppPurchaseManager.instance.IABTransaction = false;
		BillingResult billingResult = e.data as BillingResult;
		if (!billingResult.isSuccess)
		{
			InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnProductConsumed : " + billingResult.message);
			InAppPurchaseManager.instance.SendLog();
			this.LogBillingResult(billingResult, "OnProductConsumed, Fail to consume product");
			EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Fail);
			return;
		}
		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.OnProductConsumed");
		this.LogBillingResult(billingResult, null);
		// During restoration each finished consume moves on to the next queued purchase.
		if (InAppPurchaseManager.instance.restorationPurchaseType != RestorationPurchaseType.None)
		{
			InAppPurchaseManager.instance.NextRestoration();
		}
		GooglePurchaseTemplate purchase = billingResult.purchase;
		// When the result carries no purchase, the message falls back to the shop ID held in
		// ShopManager.IABCompleteMessage.
		if (purchase == null)
		{
			ShopManager.instance.ShowStoredPurchaseMessage(ShopManager.instance.IABCompleteMessage.shopID);
			return;
		}
		string shopCodeFromPayload = RestorePayload.GetShopCodeFromPayload(purchase.developerPayload);
		int num = DataFunc.ConvertHexU32(shopCodeFromPayload);
		ShopManager.instance.ShowStoredPurchaseMessage(num);
		// Tracking errors are swallowed after the purchase message has already been shown.
		try
		{
			ShopData data = ShopDataManager.GetData(num);
			if (data != null)
			{
				AdjustSpectrumManager.instance.TrackPurchaseEvent(ShopManager.instance.GetCurrencyCode(), ShopManager.instance.GetRealPrice(data.cashPrice), billingResult.purchase.orderId, shopCodeFromPayload, billingResult.purchase.SKU);
			}
		}
		catch (Exception)
		{
		}
	}
	/// <summary>
	/// Only raises client alarms: one for response 3 and one for response -1008, each only when the
	/// message contains the matching text. Every other result does nothing.
	/// </summary>
	private void LogBillingResult(BillingResult result, string extendMessage = null)
	{
		int response = result.response;
		if (response != 3)
		{
			if (response != -1008)
			{
				return;
			}
			if (!string.IsNullOrEmpty(result.message) && result.message.Contains("IAB helper is not set up"))
			{
				AlarmManager.instance.AlarmClientMessage(ClientMessage.IABHelperIsNotSetUp, null, false);
			}
		}
		else if (!string.IsNullOrEmpty(result.message) && result.message.Contains("Error checking for billing v3 support"))
		{
			AlarmManager.instance.AlarmClientMessage(ClientMessage.IABErrorCheckingForBillingV3Support, null, false);
		}
	}
}
