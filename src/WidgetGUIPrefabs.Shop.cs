using UnityEngine;

/// <summary>
/// The shop widgets the popups copy: the row of the new package popup.
/// </summary>
public partial class WidgetGUIPrefabs
{
	[SerializeField] private PackageShopNewListItem _packageShopNewListItem;

	public PackageShopNewListItem packageShopNewListItem
	{
		get { return _packageShopNewListItem; }
	}
}
