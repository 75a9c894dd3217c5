using System;
using System.Collections.Generic;

/// <summary>
/// The package popups: which popup shows on which screen and how often (PackagePopUpTable), whether
/// the lord has closed one for good (the server's "expired"), and when each last popped by itself on
/// this device (a save file, one set of popups per lord), and what a popup sells.
/// </summary>
public class PackageShopManager
{
	private static PackageShopManager _instance;

	public static PackageShopManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PackageShopManager();
			}
			return _instance;
		}
	}

	public class PopupShowData
	{
		public int popupCode;
		public bool expired;
		public DateTime lastShowTime = DateTime.MinValue;
	}

	private class PopupShowFile
	{
		public int version;
		public Dictionary<long, List<PopupShowData>> lords = new Dictionary<long, List<PopupShowData>>();
	}

	public const int FileFormatVersion = 2;

	private readonly Dictionary<int, PopupShowData> _popupShowData = new Dictionary<int, PopupShowData>();

	private static string PopupFilePath
	{
		get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "packagepopupshow"); }
	}

	/// <summary>
	/// Drops a popup save file of an older layout (or one that cannot be read), so that what is
	/// saved from now on is in the current one. Runs before any profile data is written.
	/// </summary>
	public static void EnsureNewFileFormat()
	{
		if (ES2.Exists(PopupFilePath) == false)
		{
			return;
		}

		PopupShowFile file = ReadFile();
		if (file == null || file.version != FileFormatVersion)
		{
			ES2.Delete(PopupFilePath);
		}
	}

	private static PopupShowFile ReadFile()
	{
		if (ES2.Exists(PopupFilePath) == false)
		{
			return null;
		}
		try
		{
			return UtilFunc.JsonDeserialize<PopupShowFile>(ES2.Load<string>(PopupFilePath));
		}
		catch (Exception)
		{
			return null;
		}
	}

	private static long lordId { get { return LordUserManager.instance.lordData.lordID; } }

	public PopupShowData GetPopupShowData(int popupCode)
	{
		PopupShowData data;
		if (_popupShowData.TryGetValue(popupCode, out data) == false)
		{
			data = new PopupShowData();
			data.popupCode = popupCode;
			_popupShowData.Add(popupCode, data);
		}
		return data;
	}

	public void LoadPopupDataFromFile()
	{
		_popupShowData.Clear();
		PopupShowFile file = ReadFile();
		List<PopupShowData> saved;
		if (file == null || file.version != FileFormatVersion || file.lords.TryGetValue(lordId, out saved) == false || saved == null)
		{
			return;
		}
		foreach (PopupShowData data in saved)
		{
			_popupShowData[data.popupCode] = data;
		}
	}

	public void SavePopupDataToFile()
	{
		PopupShowFile file = ReadFile();
		if (file == null || file.version != FileFormatVersion)
		{
			file = new PopupShowFile();
			file.version = FileFormatVersion;
		}
		file.lords[lordId] = new List<PopupShowData>(_popupShowData.Values);
		ES2.Save(UtilFunc.JsonSerialize(file), PopupFilePath);
	}

	public void SetPopupShowServerData(List<ShopPopupInfo> popupList)
	{
		if (popupList == null)
		{
			return;
		}
		foreach (ShopPopupInfo popup in popupList)
		{
			SetPopupShowServerData(popup);
		}
	}

	public void SetPopupShowServerData(ShopPopupInfo popup)
	{
		if (popup == null)
		{
			return;
		}
		GetPopupShowData(popup.popup_code).expired = popup.expired;
	}

	public void RefreshPopupShowData(int popupCode)
	{
		GetPopupShowData(popupCode);
		SavePopupDataToFile();
	}

	/// <summary>
	/// The popup may pop by itself now: it is not closed for good, and has not popped yet in its
	/// period (today, this month, or ever).
	/// </summary>
	public bool IsPopupShowable(PackagePopUpTable popup, DateTime now)
	{
		PopupShowData data = GetPopupShowData(popup.popupId);
		if (data.expired)
		{
			return false;
		}
		if (data.lastShowTime == DateTime.MinValue)
		{
			return true;
		}

		switch (popup.limitType)
		{
			case PackageShopPopupLimitType.DailyLimit:
				return data.lastShowTime.Date != now.Date;
			case PackageShopPopupLimitType.MonthlyLimit:
				return data.lastShowTime.Year != now.Year || data.lastShowTime.Month != now.Month;
			default:
				return false;
		}
	}

	/// <summary>
	/// Pops the first popup of the screen that may pop now (and records that it did); false when
	/// none may, and onNotShown then runs.
	/// </summary>
	public bool CheckAndShowPopup(PackageShopPopupSceneType sceneType, Action onNotShown)
	{
		DateTime now = DateTime.Now;
		foreach (PackagePopUpTable popup in PackagePopUpTableManager.instance.data)
		{
			if (popup == null || popup.sceneType != sceneType || IsPopupShowable(popup, now) == false)
			{
				continue;
			}

			GetPopupShowData(popup.popupId).lastShowTime = now;
			SavePopupDataToFile();
			ShowPopup(popup);
			return true;
		}

		if (onNotShown != null)
		{
			onNotShown();
		}
		return false;
	}

	public void ShowPopup(PackagePopUpTable popup)
	{
		GUIManager guiManager = GUIManager.instance;
		if (guiManager == null)
		{
			return;
		}
		guiManager.packagePopupID = popup.popupId;
		guiManager.OpenWindow(GetWindowType(popup.popupType));
	}

	public static WindowType GetWindowType(PackageShopPopupType popupType)
	{
		switch (popupType)
		{
			case PackageShopPopupType.Single: return WindowType.PackageShopSingleGUI;
			case PackageShopPopupType.Triple: return WindowType.PackageShopTripleGUI;
			case PackageShopPopupType.List: return WindowType.PackageShopListGUI;
			case PackageShopPopupType.MDOnly: return WindowType.PackageShopMDGUI;
			case PackageShopPopupType.Quad: return WindowType.PackageShopQuadGUI;
			case PackageShopPopupType.ADOnly: return WindowType.PackageShopADGUI;
			case PackageShopPopupType.ForHero: return WindowType.PackageShopForHeroGUI;
			default: return WindowType.PackageShopNewGUI;
		}
	}

	/// <summary>
	/// What a popup sells: the package products of its package group, in the shop's order; null for
	/// an unknown popup.
	/// </summary>
	public PackageSaleData GetPackageSaleData(int popupId)
	{
		PackagePopUpTable popup = PackagePopUpTableManager.GetDataWithPopupId(popupId);
		if (popup == null)
		{
			return null;
		}

		PackageSaleData saleData = new PackageSaleData(popup.popupId);
		foreach (ShopData shopData in ShopDataManager.instance.data)
		{
			if (shopData == null || shopData.packageGroupid != popup.packageGroupId)
			{
				continue;
			}
			PackageProductData product = PackageDataManager.GetPackageProductData(shopData);
			if (product != null)
			{
				saleData.productDatas.Add(product);
			}
		}
		return saleData;
	}
}
