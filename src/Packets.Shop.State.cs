using System;

// What the shop's managers read of the shop tables the server sends (GET_SHOP_LIST): a package's
// contents, a package popup, a timed sale and a set equipment event.

/// <summary>
/// A product in a package: the package (a ShopData packageId), the product's shop code (hex) and
/// how many of it the package gives, with the bonus.
/// </summary>
public partial class ShopPackageInfo
{
	public int package_id;
	public string shop_code;
	public int item_count;
	public int bonus_count;
}

/// <summary>
/// A package popup: its id, the package group it sells, its layout (PackageShopPopupType), the
/// screen it pops on (PackageShopPopupSceneType), how often (PackageShopPopupLimitType), and its
/// art and button.
/// </summary>
public partial class ShopPackagePopupInfo
{
	public int popup_id;
	public int package_group_id;
	public int popup_type;
	public int scene_type;
	public int limit_type;
	public string event_button_icon;
	public string event_button_title;
	public string packagegroup_color;
	public string packagegroup_image;
}

/// <summary>
/// A timed sale: the product (shop code, hex), its sale event number, and when it runs.
/// </summary>
public partial class ShopSellTime
{
	public string shop_code;
	public int event_no = -1;
	public DateTime start_date;
	public DateTime end_date;

	/// <summary>
	/// The sale runs at the time given (from its start, before its end).
	/// </summary>
	public bool IsOnSale(DateTime time)
	{
		return time >= start_date && time < end_date;
	}
}

/// <summary>
/// A set equipment event: the product (shop code, hex) whose set it is, and when it runs.
/// </summary>
public partial class ShopSetEquipEvent
{
	public string shop_code;
	public DateTime start_date;
	public DateTime end_date;
}
