using UnityEngine;

/// <summary>
/// The details of what a shop product gives: its name and description. UpdateDisplay fills it and opens
/// it; the close button or the back key closes it.
/// </summary>
public class RewardDetailPopup : PopupGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiDesc;

	private RewardType _rewardType = RewardType.None;
	private int _shopId = -1;

	public void UpdateDisplay(RewardType rewardType, int shopId)
	{
		_rewardType = rewardType;
		_shopId = shopId;

		ShopData shopData = ShopDataManager.GetData(shopId);
		if (shopData != null)
		{
			uiTitle.text = shopData.name;
			uiDesc.text = shopData.desc;
		}
		else
		{
			ShopContentsData contentsData = ShopContentsDataManager.GetData(shopId);
			uiTitle.text = contentsData != null ? contentsData.name : string.Empty;
			uiDesc.text = contentsData != null ? contentsData.desc : string.Empty;
		}
		OpenWindow();
	}
}
