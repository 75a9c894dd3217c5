/*
 * Shows one shop row. A row is set up by one of two SetShopData overloads: one for a shop product,
 * which is always priced in coins, and one for a contents shop product, whose currency the caller
 * gives. Both record which kind the row is and pass to one UpdateShopInfo, which fills the name,
 * price, currency icon and purchase-limit line. The purchased count comes from LimitCountManager
 * when the row is set up, and from the server's reply when a buy completes. The detail button
 * reads the same fields to choose the reward popup's type and id.
 */
using UnityEngine;

/// <summary>
/// The base of a shop list row: the product it sells (a shop product, or a contents shop product with the
/// currency it is paid in), its name, price and purchase limit, and the widgets its kinds of rows show or
/// hide. A subclass draws the product itself and sends the purchase.
/// </summary>
public class ShopListItem : MonoBehaviour
{
	[SerializeField] protected UIButton selectButton;
	[SerializeField] protected UIButton showDetailButton;

	[SerializeField] protected UILabel shopNameLabel;
	[SerializeField] protected UILabel priceLabel;
	[SerializeField] protected UISprite priceIconSprite;
	[SerializeField] protected UILabel limitCountLabel;

	[SerializeField] protected UISprite shopItemSprite;
	[SerializeField] protected UISprite shopItemSpriteRecommend;
	[SerializeField] protected GameObject portraitParentObject;
	[SerializeField] protected GameObject currentMonsterCountParent;
	[SerializeField] protected GameObject geneImageParent;
	[SerializeField] protected GameObject uiCostumeGroup;

	[SerializeField] protected GameObject jewerlyBonusParentGameObject;
	[SerializeField] protected UILabel jewerlyBaseCountLabel;
	[SerializeField] protected UILabel jewerlyBaseCountCenterLabel;
	[SerializeField] protected GameObject realMoneyGameObject;
	[SerializeField] protected GameObject goldNoBonusCountParentGameObject;
	[SerializeField] protected GameObject manastoneCountLabelParentGo;
	[SerializeField] protected GameObject eventCoinFrame;

	[SerializeField] protected GameObject firstPurchaseLabelParent;
	[SerializeField] protected UILabel firstPurchaseLabel;

	[SerializeField] protected GameObject disablePurchase;
	[SerializeField] protected GameObject repurchaseTimeParent;
	[SerializeField] protected UILabel repurchaseLeftTimeLabel;

	/// <summary>
	/// Only one of the two products is set at a time, and the other is null; isContentsShopList
	/// says which, and OnClickDetailButton reads the matching one.
	/// </summary>
	protected ShopData currentShopData;
	protected ShopContentsData currentShopContentsData;
	protected bool isContentsShopList;
	protected RewardType priceRewardType = RewardType.Coin;

	/// <summary>
	/// The formatted price last shown, kept so a subclass can reuse it.
	/// </summary>
	protected string priceText = string.Empty;

	protected virtual void Awake() { }
	protected virtual void Start() { }
	protected virtual void OnEnable() { }
	protected virtual void OnDisable() { }
	protected virtual void OnDestroy() { }

	public virtual void SetShopData(ShopData shopData)
	{
		currentShopData = shopData;
		currentShopContentsData = null;
		isContentsShopList = false;
		// Assigned before UpdateShopInfo, which reads it for the price icon; a row reused from a
		// contents product would otherwise keep that product's currency.
		priceRewardType = RewardType.Coin;
		UpdateShopInfo(shopData.shopId, shopData.name, shopData.coinPrice, shopData.purchaselimittype, shopData.purchasecountperlimit);
	}

	public virtual void SetShopData(ShopContentsData shopContentsData, RewardType rewardType)
	{
		currentShopContentsData = shopContentsData;
		currentShopData = null;
		isContentsShopList = true;
		priceRewardType = rewardType;
		// For a contents product, purchaseNum is the price shown, in the rewardType currency.
		UpdateShopInfo(shopContentsData.shopId, shopContentsData.name, shopContentsData.purchaseNum, shopContentsData.purchaselimittype, shopContentsData.purchasecountperlimit);
	}

	private void UpdateShopInfo(int shopId, string shopName, int price, byte limitType, int limitCount)
	{
		shopNameLabel.text = shopName;
		priceText = string.Format(StringTableManager.GetString(UIText.StatInteger), price);
		priceLabel.text = priceText;
		priceIconSprite.spriteName = SpriteManager.GetShopMoneyIconName(priceRewardType);
		// The purchased count is LimitCountManager's ShopPurchaseCount under this shop id,
		// whichever kind of product the row holds.
		UpdateLimitCount(limitType, LimitCountManager.instance.GetLimitCount(LimitCountType.ShopPurchaseCount, shopId), limitCount);
	}

	private void UpdateLimitCount(byte limitType, int purchasedCount, int limitCount)
	{
		// Cleared first so that a row without a limit, which returns early, never keeps a block
		// from an earlier product.
		disablePurchase.SetActive(false);
		LimitCountPeriodType periodType = (LimitCountPeriodType)limitType;
		if (periodType == LimitCountPeriodType.None || Global.IsInvalidValue(limitType))
		{
			limitCountLabel.gameObject.SetActive(false);
			return;
		}

		// Daily and Monthly have their own texts, and any other period uses the lifetime text.
		UIText limitText = periodType == LimitCountPeriodType.Daily ? UIText.PurchaseLimitDaily
			: periodType == LimitCountPeriodType.Monthly ? UIText.PurchaseLimitMonthly : UIText.PurchaseLimitLifely;
		limitCountLabel.text = string.Format(StringTableManager.GetString(limitText), purchasedCount, limitCount);
		limitCountLabel.gameObject.SetActive(true);
		// The block appears once the count reaches the limit: with limit 3, a count of 2 leaves
		// the row open and a count of 3 blocks it.
		disablePurchase.SetActive(purchasedCount >= limitCount);
	}

	protected void OnShopBuyReadyComplete(int shopID, Result_SHOP_BUY buyResult)
	{
		// Only a shop product row whose own id matches the reply, and only when the reply carries
		// a count, is updated; contents rows have no currentShopData and are left alone.
		if (currentShopData == null || currentShopData.shopId != shopID || buyResult.daily_limit_count == null)
		{
			return;
		}
		// The reply's count stands in for LimitCountManager's, and the period type and limit come
		// from the row.
		UpdateLimitCount(currentShopData.purchaselimittype, buyResult.daily_limit_count.daily_count, currentShopData.purchasecountperlimit);
	}

	protected void OnClickDetailButton(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		int shopId = isContentsShopList ? currentShopContentsData.shopId : currentShopData.shopId;
		// A contents product carries its resource type; for a shop product it is derived from the
		// item category.
		ServerResourceType resourceType = isContentsShopList ? (ServerResourceType)currentShopContentsData.resourceType
			: EnumFunctions.instance.GetServerResourceType((ShopItemCategory)currentShopData.itemCategory);

		EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.RewardDetailPopup);
		RewardDetailPopup window = GUIManager.instance.GetWindow(WindowType.RewardDetailPopup) as RewardDetailPopup;
		// The popup is created through the event first and then fetched by type.
		window.UpdateDisplay(EnumFunctions.instance.GetRewardType(resourceType), shopId);
	}
}
