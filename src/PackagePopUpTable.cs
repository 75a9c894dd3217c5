/*
 * Each popup is kept in private fields that Unity serializes, behind plain get/set properties. The
 * empty constructor leaves every field at its default. The other constructor copies a
 * ShopPackagePopupInfo, casting the server's popup, scene and limit numbers straight to their
 * enums.
 */
using UnityEngine;

/// <summary>
/// A package popup as the package shop shows it (made from the server's ShopPackagePopupInfo).
/// </summary>
[System.Serializable]
public class PackagePopUpTable
{
	/// <summary>
	/// The key that PackagePopUpTableManager.GetDataWithPopupId matches on.
	/// </summary>
	[SerializeField] private int _popupId;
	/// <summary>
	/// PackagePopUpTableManager.GetData returns the first row with a given group, so a second popup
	/// for the same group is not found through it.
	/// </summary>
	[SerializeField] private int _packageGroupId;
	[SerializeField] private PackageShopPopupType _popupType;
	[SerializeField] private PackageShopPopupSceneType _sceneType;
	[SerializeField] private PackageShopPopupLimitType _limitType;
	[SerializeField] private string _eventButtonIcon;
	[SerializeField] private string _eventButtonTitle;
	[SerializeField] private string _packagegroupColor;
	[SerializeField] private string _packagegroupImage;

	public PackagePopUpTable()
	{
	}

	public PackagePopUpTable(ShopPackagePopupInfo info)
	{
		_popupId = info.popup_id;
		_packageGroupId = info.package_group_id;
		// The casts check nothing: a number the enum has no member for is kept as that raw value
		// rather than failing.
		_popupType = (PackageShopPopupType)info.popup_type;
		_sceneType = (PackageShopPopupSceneType)info.scene_type;
		_limitType = (PackageShopPopupLimitType)info.limit_type;
		_eventButtonIcon = info.event_button_icon;
		_eventButtonTitle = info.event_button_title;
		_packagegroupColor = info.packagegroup_color;
		// The strings are copied as given, with no default put in for a missing one.
		_packagegroupImage = info.packagegroup_image;
	}

	public int popupId
	{
		get
		{
			return _popupId;
		}
		set
		{
			_popupId = value;
		}
	}

	/// <summary>
	/// The package group it sells (ShopData.packageGroupid).
	/// </summary>
	public int packageGroupId
	{
		get
		{
			return _packageGroupId;
		}
		set
		{
			_packageGroupId = value;
		}
	}

	public PackageShopPopupType popupType
	{
		get
		{
			return _popupType;
		}
		set
		{
			_popupType = value;
		}
	}

	public PackageShopPopupSceneType sceneType
	{
		get
		{
			return _sceneType;
		}
		set
		{
			_sceneType = value;
		}
	}

	/// <summary>
	/// How often it pops by itself: once a day, a month, or ever.
	/// </summary>
	public PackageShopPopupLimitType limitType
	{
		get
		{
			return _limitType;
		}
		set
		{
			_limitType = value;
		}
	}

	public string eventButtonIcon
	{
		get
		{
			return _eventButtonIcon;
		}
		set
		{
			_eventButtonIcon = value;
		}
	}

	public string eventButtonTitle
	{
		get
		{
			return _eventButtonTitle;
		}
		set
		{
			_eventButtonTitle = value;
		}
	}

	public string packagegroupColor
	{
		get
		{
			return _packagegroupColor;
		}
		set
		{
			_packagegroupColor = value;
		}
	}

	public string packagegroupImage
	{
		get
		{
			return _packagegroupImage;
		}
		set
		{
			_packagegroupImage = value;
		}
	}
}
