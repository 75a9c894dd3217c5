/*
 * Shows one promotion shop entry and drives its purchase: InitFillUpData fills the labels and icon
 * and stores the shop ID, a click opens a confirmation box, confirming sends the buy request, and
 * the shared buy-complete event shows a success box. Click and event handlers are attached on
 * enable and detached on disable.
 */
using UnityEngine;


public class ShopPromotionListItem : MonoBehaviour
{
	
	#region Serialize Var
	
	[SerializeField] UIButton selectButton;
	[SerializeField] UISprite uiSprite;
	
	
	[SerializeField] UILabel TitleLabel;
	
	[SerializeField] UILabel centerLabel;
	

	[SerializeField] UILabel lastLabel;
	[SerializeField] UILabel cashLabel;
	#endregion
	
	#region Variable
	
	/// <summary>
	/// Stays -1 until InitFillUpData runs; the completion handler compares against it to react only
	/// to its own purchase.
	/// </summary>
	private int _shopID = -1;
	public int shopID
	{
		get { return _shopID; }
	}
	
	/// <summary>
	/// Built on click so the success box shown on completion names the item that was confirmed.
	/// </summary>
	private string completedMessage;
	#endregion
	
	#region Inherited Method

    void OnEnable()
    {
        UIEventListener.Get(selectButton.gameObject).onClick += OnClickSelect;

        EventGenerator.instance.OnShopBuyComplete += OnShopBuyComplete;
    }

    void OnDisable()
    {
        if (selectButton != null)
            UIEventListener.Get(selectButton.gameObject).onClick -= OnClickSelect;

        EventGenerator.instance.OnShopBuyComplete -= OnShopBuyComplete;
    }

	#endregion
	
	#region Utility
	
	public void OnClickSelect(GameObject go)
	{
		ShopData data = ShopDataManager.GetData(shopID);
		// Sets a quantity of 1 at the entry's price before the price check; OnShopBuyItem later
		// sends ShopManager's PotionCount.
		ShopManager.instance.SetPotionCountData(1, data.gamecashPrice, data.gamecashPrice);

        if (ShopManager.instance.IsEnablePurchasePrice(data) == false)
            return;
		
		// 사운드 재생 - OK
		SoundManager.PlayTouchSound (UITouchSoundType.ButtonOK);
		
		string text = string.Empty;
		
		// 메세지 구성
		text = string.Format(StringTableManager.GetString(ShopPopupMessage.BuyPromotionItem),data.name);
		
		// 메세지 완료시
		completedMessage = string.Format(StringTableManager.GetString(ShopPopupMessage.CompletedItemBuy),data.name);
		

		ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.NormalPopupGUI, OnShopBuyItem, text,
			ShopManager.instance.GetRealPriceString(data.cashPrice), string.Empty, SpriteManager.GetShopMoneyIconName(RewardType.RedRuby), 
			0, string.Empty, MessageBoxShowType.OK, null, null);
	}
	
	public void OnShopBuyItem(MessageBoxResult resoultType)
	{
		// The shop ID is sent as uppercase hex, e.g. 255 becomes "FF"; resoultType is not checked.
		NetworkManager.instance.SendShopBuy (shopID.ToString("X"), ShopManager.instance.PotionCount);
	}
	
	
	private void OnShopBuyComplete(int shopID, Result_SHOP_BUY buyResult)
	{
		// 예외처리
		if (this.shopID != shopID)
			return;
		
		ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, null, completedMessage,
			string.Empty, string.Empty, SpriteManager.GetShopMoneyIconName(RewardType.RedRuby), 
            0, string.Empty, MessageBoxShowType.OK, null, null);

	}
	

	
	public void InitFillUpData(ShopData shopData)
	{
		_shopID = shopData.shopId;

		TitleLabel.text =  shopData.name;
		centerLabel.text = shopData.desc;
		
		// 캐쉬 텍스트
        cashLabel.text = string.Format(" {0}", ShopManager.instance.GetRealPriceString(shopData.cashPrice));

		uiSprite.atlas = AtlasManager.GetAtlasAsShopData(shopData);		
		uiSprite.spriteName = SpriteManager.GetSpriteAsShopData(shopData);
	}
	
	#endregion
}
