using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Real-money purchases: the store in use (InAppPurchase), the purchase in progress, the server's
/// permission before the store is asked, the retries of a receipt the server could not take, the
/// restoration of bought products not yet granted, the age check before a purchase, and a log of
/// the steps sent when something fails. Nothing is granted here: the game server grants a product
/// only on the store's receipt (SHOP_BUY_CASH_GOOGLE), and the store answers whether it was paid.
/// </summary>
public partial class InAppPurchaseManager
{
	private static InAppPurchaseManager _instance;

	public static InAppPurchaseManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new InAppPurchaseManager();
			}
			return _instance;
		}
	}

	private InAppPurchase _inAppPurchase = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android ? new GoogleInAppPurchase() : new DummyInAppPurchase();
	private readonly List<string> _logs = new List<string>();
	private int _retryCount;
	private int _purchasingShopId = -1;

	private Action _pendingAgeLimitAction;

	/// <summary>
	/// A store exchange is in progress (connecting, buying, consuming).
	/// </summary>
	public bool IABTransaction;

	/// <summary>
	/// The restoration running; None when none runs.
	/// </summary>
	public RestorationPurchaseType restorationPurchaseType = RestorationPurchaseType.None;

	/// <summary>
	/// How many times a receipt the server could not take is sent again before the lord is told.
	/// </summary>
	public int maxRetryCount = 3;

	#region Log
	public void AddLog(string log)
	{
		_logs.Add(string.Format("[{0:HH:mm:ss}] {1}", DateTime.Now, log));
	}

	/// <summary>
	/// Reports the steps logged so far and starts a new log.
	/// </summary>
	public void SendLog()
	{
		if (_logs.Count == 0)
		{
			return;
		}
		StringBuilder text = new StringBuilder();
		foreach (string log in _logs)
		{
			text.AppendLine(log);
		}
		_logs.Clear();
		ReportLog(text.ToString());
	}

	partial void ReportLog(string log);
	#endregion

	#region Purchase
	/// <summary>
	/// The store's product id of a shop product; empty when the store does not sell it.
	/// </summary>
	public string GetProductID(int shopId)
	{
		ProductCodeGoogleManager products = ProductCodeGoogleManager.instance;
		if (products == null || products.data == null)
		{
			return string.Empty;
		}
		foreach (ProductCodeGoogle product in products.data)
		{
			if (product != null && product.shopId == shopId)
			{
				return product.productId;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Starts buying a product (from a package popup): one purchase at a time, none during a
	/// restoration, none the store does not sell. The server is asked first whether it may be bought;
	/// its yes comes back to ConfirmedPurchaseShop.
	/// </summary>
	public bool Purchase(int shopId, int popupId)
	{
		if (IABTransaction || restorationPurchaseType != RestorationPurchaseType.None)
		{
			AddLog("Purchase refused: a store exchange is in progress");
			return false;
		}
		if (string.IsNullOrEmpty(GetProductID(shopId)))
		{
			AddLog("Purchase refused: no store product for " + shopId.ToString("X"));
			return false;
		}

		_purchasingShopId = shopId;
		AddLog("Purchase : " + shopId.ToString("X"));
		SendEnableBuy(shopId);
		return true;
	}

	partial void SendEnableBuy(int shopId);

	/// <summary>
	/// The server allows the purchase: the store is asked to sell it.
	/// </summary>
	public void ConfirmedPurchaseShop(int shopCode)
	{
		AddLog("ConfirmedPurchaseShop : " + shopCode.ToString("X"));
		_inAppPurchase.Purchase(shopCode);
	}

	/// <summary>
	/// The server has dealt with the receipt (granted, or refused for good): the store consumes it.
	/// </summary>
	public void Consume(string shopCode)
	{
		AddLog("Consume : " + shopCode);
		_purchasingShopId = -1;
		_inAppPurchase.Consume(shopCode, true);
	}
	#endregion

	#region Retries
	public int GetCurrentRetryCount()
	{
		return _retryCount;
	}

	public void RaiseRetryCount()
	{
		_retryCount++;
	}

	public void ResetRetryCount()
	{
		_retryCount = 0;
	}

	/// <summary>
	/// The receipt has been sent again as often as allowed.
	/// </summary>
	public bool IsExceededRetry()
	{
		return _retryCount >= maxRetryCount;
	}
	#endregion

	#region Restoration
	public void RestorationConsume(RestorationPurchaseType restorationType)
	{
		AddLog("RestorationConsume : " + restorationType);
		_inAppPurchase.RestorationConsume(restorationType);
	}

	public void NextRestoration()
	{
		_inAppPurchase.NextRestoration();
	}

	/// <summary>
	/// The restoration is over.
	/// </summary>
	public void ClearRestoration()
	{
		restorationPurchaseType = RestorationPurchaseType.None;
		_inAppPurchase.ClearRestoration();
	}
	#endregion

	#region Age check
	/// <summary>
	/// The package whose purchase waits for the age check, for the check's window.
	/// </summary>
	public string ageLimitPackageName { get; private set; }
	public string ageLimitPrice { get; private set; }
	public UIAtlas ageLimitAtlas { get; private set; }
	public string ageLimitSpriteName { get; private set; }

	/// <summary>
	/// Before a purchase the lord answers the age check (its window); the purchase goes on
	/// (onContinue) when he has (ConfirmAgeLimit).
	/// </summary>
	public void CheckAgeLimit(Action onContinue, string packageName, string price, UIAtlas atlas, string spriteName)
	{
		_pendingAgeLimitAction = onContinue;
		ageLimitPackageName = packageName;
		ageLimitPrice = price;
		ageLimitAtlas = atlas;
		ageLimitSpriteName = spriteName;

		if (GUIManager.instance != null)
		{
			GUIManager.instance.OpenWindow(WindowType.CheckAgeLimit);
		}
	}

	/// <summary>
	/// The lord answered the age check: the purchase waiting for it goes on.
	/// </summary>
	public void ConfirmAgeLimit()
	{
		Action onContinue = _pendingAgeLimitAction;
		_pendingAgeLimitAction = null;
		if (onContinue != null)
		{
			onContinue();
		}
	}

	/// <summary>
	/// The lord closed the age check: the purchase waiting for it is dropped.
	/// </summary>
	public void CancelAgeLimit()
	{
		_pendingAgeLimitAction = null;
	}
	#endregion
}
