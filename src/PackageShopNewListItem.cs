using UnityEngine;

/// <summary>
/// A row of the new package popup (PackageShopNewGUI): a package row that also shows how many items the
/// package holds and how many come as a bonus, in its slot of the popup.
/// </summary>
public class PackageShopNewListItem : PackageShopListItem
{
	[SerializeField] private UILabel uiMainItemCount;
	[SerializeField] private UILabel uiSubItemCount;

	public GameObject itemParent;

	private int _slotIndex = -1;

	public void SetItemCount(int mainItemCount, int subItemCount, int slotIndex)
	{
		_slotIndex = slotIndex;
		uiMainItemCount.text = string.Format(StringTableManager.GetString(UIText.StatInteger), mainItemCount);
		uiSubItemCount.text = string.Format(StringTableManager.GetString(UIText.StatInteger), subItemCount);
	}
}
