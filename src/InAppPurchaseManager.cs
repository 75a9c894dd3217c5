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

	public bool IABTransaction;

	public RestorationPurchaseType restorationPurchaseType = RestorationPurchaseType.None;

	public int maxRetryCount = 3;

	#region Log
	public void AddLog(string log)
	{
		_logs.Add(string.Format("[{0:HH:mm:ss}] {1}", DateTime.Now, log));
	}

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

	public void ConfirmedPurchaseShop(int shopCode)
	{
		AddLog("ConfirmedPurchaseShop : " + shopCode.ToString("X"));
		_inAppPurchase.Purchase(shopCode);
	}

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

	public void ClearRestoration()
	{
		restorationPurchaseType = RestorationPurchaseType.None;
		_inAppPurchase.ClearRestoration();
	}
	#endregion

	#region Age check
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

	public void ConfirmAgeLimit()
	{
		Action onContinue = _pendingAgeLimitAction;
		_pendingAgeLimitAction = null;
		if (onContinue != null)
		{
			onContinue();
		}
	}

	public void CancelAgeLimit()
	{
		_pendingAgeLimitAction = null;
	}
	#endregion
}
