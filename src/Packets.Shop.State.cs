// What the shop's managers read of the shop tables the server sends (GET_SHOP_LIST): a package's
// contents and a package popup.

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
