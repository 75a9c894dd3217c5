/*
 * Renders one package product into a list slot and runs that slot's purchase flow. SetItemData
 * stores the sale and product data and sets the frame, name, icon and price. It picks the four-row
 * or six-row item label set by entry count, shows diamonds in their own widget, and enables a soul
 * gear detail button. A buy click goes through a purchasability check and an age-limit check.
 * OnContinuePurchaseProcess then builds the confirm message with any purchase-limit line, and
 * OnConfirmPurchaseMessageResult starts the purchase on Ok. The click handlers and the purchase
 * path read the stored product data, so SetItemData must have run with valid data first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

//----------------------------------------------------------------
// @brief  패키지 샵 리스트 아이템 스크립트
//----------------------------------------------------------------

public class PackageShopListItem : MonoBehaviour
{
    //----------------------------------------------------------------
    // :: 멤버 변수
    //----------------------------------------------------------------
    #region member variable

    [SerializeField] protected UILabel uiPackageName;
    [SerializeField] private UISprite uiPackageIcon;

    /// <summary>
    /// Set On when the sale price applies and Off otherwise, from SetItemData's price branch.
    /// </summary>
    [SerializeField] private SpriteOnOff uiPackageOnSaleOnOff;
    [SerializeField] private UILabel uiPackageSalePrice;
    [SerializeField] private UILabel uiPackageBeforeSalePrice;
    [SerializeField] protected UILabel uiPackageNormalPrice;

    /// <summary>
    /// Set On when the package holds more than four entries, which switches SetItemData to the
    /// six-row label arrays.
    /// </summary>
    [SerializeField] private SpriteOnOff uiExtItemsOnOff;
    [SerializeField] private GameObject extDiamondParent;
    [SerializeField] private UILabel extDiamondCountLabel;
    [SerializeField] private GameObject diamondParent;
    [SerializeField] private UILabel diamondCountLabel;

    /// <summary>
    /// Only the background whose index equals the shop data's frame is active. A frame outside
    /// 0..Length-1 hides all of them.
    /// </summary>
    [SerializeField] protected GameObject[] uiPackageBGs = new GameObject[4];
    [SerializeField] private UILabel[] uiExtItemNames = new UILabel[6];
    [SerializeField] private UILabel[] uiExtItemCounts = new UILabel[6];

    /// <summary>
    /// SetItemData always hides this, and nothing in this class shows it again.
    /// </summary>
    [SerializeField] private GameObject bonusCacheParent;
    [SerializeField] private UILabel uiBonusCacheCount;

    /// <summary>
    /// Default four-row labels, used when the extended toggle is absent or Off.
    /// </summary>
    [SerializeField] private UILabel[] uiItemNames = new UILabel[4];
    [SerializeField] private UILabel[] uiItemCounts = new UILabel[4];

    [SerializeField] protected SpriteOnOff uiPackagePurchasable;

    [SerializeField] private UIButton uiDetailButton;
    [SerializeField] private UIButton uiBuyButton;
    /// <summary>
    /// Holds the item id of the last soul gear entry found by SetItemData and is never reset there.
    /// When a later package has no soul gear entry, the detail button is hidden and unsubscribed
    /// instead.
    /// </summary>
    private int soulGearId = -1;

    /// <summary>
    /// Kept from SetItemData for the purchase and detail callbacks, which read its popupId.
    /// </summary>
    protected PackageSaleData _packageSaleData;
    protected PackageProductData _packageProductData;

    #endregion // member variable

    private void Awake()
    {
        LocalizeDisplayText();
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps exactly one buy handler attached
    /// across enable/disable cycles.
    /// </summary>
    void OnEnable()
    {
        if (uiBuyButton != null)
        {
            UIEventListener.Get(uiBuyButton.gameObject).onClick += OnBuyButtonPressed;
        }
    }

    void OnDisable()
    {
        if (uiBuyButton != null)
        {
            UIEventListener.Get(uiBuyButton.gameObject).onClick -= OnBuyButtonPressed;
        }
    }

    void OnDestroy()
    {
        if (uiPackageIcon != null)
        {
            uiPackageIcon.Clear();
        }
    }

    //UIManager의 StringTable로 부터 가져와서 해당 UI의 Text 설정
    private void LocalizeDisplayText()
    {
        if (uiBuyButton != null)
        {
            uiBuyButton.titleText = StringTableManager.GetString(UIText.BuyImmediately);
        }
    }

    //server에서 받아 패키지의 정보 세팅
    public virtual void SetItemData(PackageSaleData packageSaleData, PackageProductData packageProductData)
    {
        _packageSaleData = packageSaleData;
        _packageProductData = packageProductData;

        // Incomplete data hides the whole slot. The click handlers repeat this same guard, so a
        // hidden slot cannot start a purchase.
        if (_packageProductData == null || _packageProductData.packageShopData == null ||
            _packageProductData.itemShopDataDic == null || _packageProductData.itemShopDataDic.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }

        ShopData shopPackageData = _packageProductData.packageShopData;

        for (int i = 0; i < uiPackageBGs.Length; ++i)
        {
            if (uiPackageBGs[i] != null)
            {
                // Example: frame 2 with four backgrounds leaves only uiPackageBGs[2] active.
                uiPackageBGs[i].SetActive(i == shopPackageData.frame);
            }
        }

        if (uiPackageName != null)
        {
            if (Global.IsValidValue(shopPackageData.name))
            {
                uiPackageName.text = shopPackageData.name;
                uiPackageName.gameObject.SetActive(true);
            }
            else
            {
                uiPackageName.gameObject.SetActive(false);
            }
        }

        if (uiPackageIcon != null)
        {
            uiPackageIcon.atlas = AtlasManager.GetAtlasAsShopData(shopPackageData);
            uiPackageIcon.spriteName = SpriteManager.GetSpriteAsShopData(shopPackageData);
        }

        // The sale layout shows when cashPrice is below cashPriceSale, with cashPriceSale as the
        // struck-out original. For example, cashPrice 5 and cashPriceSale 10 show 5 as sale and 10
        // as before-sale. Japan always takes the normal layout. Each branch writes only its own
        // labels.
        if ((GameConfig.instance.GetCountryOnGUI() != VALRITOCountry.Japan) &&
            (shopPackageData.cashPrice < shopPackageData.cashPriceSale))
        {
            if (uiPackageOnSaleOnOff != null) uiPackageOnSaleOnOff.state = ButtonState.On;
            if (uiPackageSalePrice != null)
            {
                uiPackageSalePrice.text = ShopManager.instance.GetRealPriceString(shopPackageData.cashPrice);
            }
            if (uiPackageBeforeSalePrice != null)
            {
                uiPackageBeforeSalePrice.text = ShopManager.instance.GetRealPriceString(shopPackageData.cashPriceSale);
            }
        }
        else
        {
            if (uiPackageOnSaleOnOff != null) uiPackageOnSaleOnOff.state = ButtonState.Off;
            if (uiPackageNormalPrice != null)
            {
                uiPackageNormalPrice.text = ShopManager.instance.GetRealPriceString(shopPackageData.cashPrice);
            }
        }

        bool isExtUse = false;
        UILabel[] uiTargetNameLabels = uiItemNames;
        UILabel[] uiTargetCountLabels = uiItemCounts;
        if (uiExtItemsOnOff != null)
        {
            // The count includes a diamond entry. For example, four items plus diamonds gives 5
            // entries, so On with six-row labels, even though only four rows get filled.
            uiExtItemsOnOff.state = ((_packageProductData.itemShopDataDic.Count > 4) ? ButtonState.On : ButtonState.Off);
            if (uiExtItemsOnOff.state == ButtonState.On)
            {
                uiTargetNameLabels = uiExtItemNames;
                uiTargetCountLabels = uiExtItemCounts;
                isExtUse = true;
            }
        }
        if (bonusCacheParent != null)
        {
            bonusCacheParent.SetActive(false);
        }

        int itemIndex = 0;

        bool isDiaExt = false;
        bool isDetailButtonUse = false;
        // Rows are filled in the dictionary's enumeration order, and itemIndex counts only
        // non-diamond entries.
        foreach (KeyValuePair<ShopData, PackageProductData.CountInfo> countPair in _packageProductData.itemShopDataDic)
        {
            ShopData shopPackageItemData = countPair.Key;

            // Diamonds get their own widget only when diamondParent is assigned. Otherwise a
            // diamond entry falls through and takes a normal label row.
            if (diamondParent != null)
            {
                // 다이아
                if (shopPackageItemData.itemId == InventoryItemManager.DiamondItemID)
                {
                    isDiaExt = true;
                    if (isExtUse)
                    {
                        // The diamond amount comes from the ShopData's count, not from CountInfo's
                        // itemCount and bonusCount.
                        extDiamondCountLabel.text = string.Format("+{0}{1}", shopPackageItemData.count, StringTableManager.GetString(ShopPopupMessage.ItemNationalCount));
                        extDiamondParent.SetActive(true);
                        diamondParent.SetActive(false);
                    }
                    else
                    {
                        diamondCountLabel.text = string.Format("+{0}{1}", shopPackageItemData.count, StringTableManager.GetString(ShopPopupMessage.ItemNationalCount));
                        extDiamondParent.SetActive(false);
                        diamondParent.SetActive(true);
                    }
                    // Skipping here keeps the diamond entry from using a label row or advancing
                    // itemIndex.
                    continue;
                }
            }
            // 소울 기어 디테일 버튼
            if (uiDetailButton != null)
            {
                // With several soul gear entries, the last one enumerated sets soulGearId. The
                // entry still gets a normal label row.
                if (shopPackageItemData.itemCategory == (int)UIGearItem.Category.SoulGear)
                {
                    isDetailButtonUse = true;
                    soulGearId = shopPackageItemData.itemId;
                }
            }

            // Entries past the label array's length get no row, but itemIndex still advances, so
            // the hide loops below start past the end and hide nothing.
            if (uiTargetNameLabels != null && itemIndex < uiTargetNameLabels.Length && uiTargetNameLabels[itemIndex] != null)
            {
                uiTargetNameLabels[itemIndex].text = countPair.Key.name;
                uiTargetNameLabels[itemIndex].gameObject.SetActive(true);
            }

            if (uiTargetCountLabels != null && itemIndex < uiTargetCountLabels.Length && uiTargetCountLabels[itemIndex] != null)
            {
                // The shown count is itemCount plus bonusCount. For example, 10 plus 2 shows 12
                // through the StatInteger format.
                uiTargetCountLabels[itemIndex].text = string.Format(StringTableManager.GetString(UIText.StatInteger),
                                                                            (countPair.Value.itemCount + countPair.Value.bonusCount));
                uiTargetCountLabels[itemIndex].gameObject.SetActive(true);
            }

            ++itemIndex;
        }
        if (diamondParent != null)
        {
            // Clears both diamond widgets so a previous package's diamond display does not remain
            // on a reused slot.
            if (!isDiaExt)
            {
                if (extDiamondParent != null)
                {
                    extDiamondParent.SetActive(false);
                }
                if (diamondParent != null)
                {
                    diamondParent.SetActive(false);
                }
            }
        }
        if (uiDetailButton != null)
        {
            if (isDetailButtonUse)
            {
                uiDetailButton.gameObject.SetActive(true);
                // SetItemData can run repeatedly on the same slot; the handler is removed before
                // being added so it fires once per click.
                UIEventListener.Get(uiDetailButton.gameObject).onClick -= OnSoulGearDetailButtonPressed;
                UIEventListener.Get(uiDetailButton.gameObject).onClick += OnSoulGearDetailButtonPressed;
            }
            else
            {
                uiDetailButton.gameObject.SetActive(false);
                // Detaching here means a hidden button cannot open a preview with a stale
                // soulGearId.
                UIEventListener.Get(uiDetailButton.gameObject).onClick -= OnSoulGearDetailButtonPressed;
            }
        }

        //남는 셀들 Off시키기.
        if (uiTargetNameLabels != null)
        {
            // Only labels from itemIndex on are hidden; labels before it are reactivated in the
            // item loop above.
            for (int i = itemIndex; i < uiTargetNameLabels.Length; ++i)
            {
                if (uiTargetNameLabels[i] != null)
                {
                    uiTargetNameLabels[i].gameObject.SetActive(false);
                }
            }
        }
        if (uiTargetCountLabels != null)
        {
            // Example: 3 rows filled in a 4-label set hides only index 3.
            for (int i = itemIndex; i < uiTargetCountLabels.Length; ++i)
            {
                if (uiTargetCountLabels[i] != null)
                {
                    uiTargetCountLabels[i].gameObject.SetActive(false);
                }
            }
        }

        if (uiPackagePurchasable != null)
        {
            // Passes false so refreshing the list shows no alarm, only the purchasable state.
            uiPackagePurchasable.state = CheckPurchasability(false) ? ButtonState.On : ButtonState.Off;
        }

        return;
    }

    /// <summary>
    /// Only the product data is cleared. Buy and detail clicks then return early, while
    /// _packageSaleData and soulGearId keep their values.
    /// </summary>
    public void UnsetItemData()
    {
        _packageProductData = null;
    }

    private void OnBuyButtonPressed(GameObject go)
    {
        // Same completeness guard as SetItemData, so clicks after UnsetItemData or on invalid data
        // do nothing, not even the touch sound.
        if (_packageProductData == null || _packageProductData.packageShopData == null ||
            _packageProductData.itemShopDataDic == null || _packageProductData.itemShopDataDic.Count == 0)
        {
            return;
        }
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
        ConfirmPurchaseProcess();
    }

    protected virtual void ConfirmPurchaseProcess()
    {
        // Runs with the alarm on, unlike the silent check in SetItemData, so a blocked purchase
        // shows its message here.
        if (!CheckPurchasability())
        {
            return;
        }

        string packageName = _packageProductData.packageShopData.name;
        string purchasePrice = ShopManager.instance.GetRealPriceString(_packageProductData.packageShopData.cashPrice);
        // The icon's current atlas and sprite, set by SetItemData, are reused for the age-limit
        // prompt. Without an icon it falls back to null and an empty name.
        UIAtlas resourceItemAtlas = uiPackageIcon != null ? uiPackageIcon.atlas : null;
        string resourceItemSpriteName = uiPackageIcon != null ? uiPackageIcon.spriteName : string.Empty;

        // OnContinuePurchaseProcess is handed over as the continuation, so the confirm box only
        // comes from InAppPurchaseManager calling it.
        InAppPurchaseManager.instance.CheckAgeLimit(OnContinuePurchaseProcess, packageName, purchasePrice, resourceItemAtlas, resourceItemSpriteName);
    }

    /// <summary>
    /// Checks only the client-side daily purchase limit for this shopId. It dereferences
    /// _packageProductData without a null check, so SetItemData must have stored valid data.
    /// </summary>
    protected virtual bool CheckPurchasability(bool isShowAlarm = true)
    {
        // Purchase limit checking! (NOT SERVER LIMIT)
        if (!ShopManager.instance.IsEnableDailyPurchase(_packageProductData.packageShopData.shopId, isShowAlarm))
        {
            //failed
            return false;
        }
        return true;
    }

    protected void OnContinuePurchaseProcess()
    {
        // Message Show
        string packageName = string.Format(StringTableManager.GetString(ShopPopupMessage.BuyItem), _packageProductData.packageShopData.name);

        // limit show
        if (Global.IsValidValue(_packageProductData.packageShopData.purchaselimittype) &&
            Global.IsInvalidValue(_packageProductData.packageShopData.purchaselimithide))
        {
            // Stays 0 when no limit record exists yet, so the message reads as nothing used so
            // far.
            int purchaseCount = 0;
            LimitCountInfo limitCountInfo = LimitCountManager.instance.GetLimitCountInfo(LimitCountType.ShopPurchaseCount, _packageProductData.packageShopData.shopId);
            if (limitCountInfo != null)
            {
                purchaseCount = limitCountInfo.usedCount;
            }

            // Only Daily, Monthly and Lifely append a line. Any other period value leaves the
            // message unchanged.
            switch ((LimitCountPeriodType)_packageProductData.packageShopData.purchaselimittype)
            {
                case LimitCountPeriodType.Daily:
                    packageName += "\n";
                    // Example: 1 used of 3 formats the daily text with arguments 1 and 3. At 3 of
                    // 3 the over-limit text is used instead.
                    if (purchaseCount < _packageProductData.packageShopData.purchasecountperlimit)
                    {
                        packageName += string.Format(StringTableManager.GetString(UIText.PurchaseLimitDaily),
                                                    purchaseCount, _packageProductData.packageShopData.purchasecountperlimit);
                    }
                    // 사실 이 조건이 되면 구매할 수 없음.
                    else
                    {
                        packageName += StringTableManager.GetString(ClientMessage.PurchaseLimitOverDaily);
                    }
                    break;
                case LimitCountPeriodType.Monthly:
                    packageName += "\n";
                    if (purchaseCount < _packageProductData.packageShopData.purchasecountperlimit)
                    {
                        packageName += string.Format(StringTableManager.GetString(UIText.PurchaseLimitMonthly),
                                                    purchaseCount, _packageProductData.packageShopData.purchasecountperlimit);
                    }
                    // 사실 이 조건이 되면 구매할 수 없음.
                    else
                    {
                        packageName += StringTableManager.GetString(ClientMessage.PurchaseLimitOverMonthly);
                    }
                    break;
                case LimitCountPeriodType.Lifely:
                    packageName += "\n";
                    if (purchaseCount < _packageProductData.packageShopData.purchasecountperlimit)
                    {
                        packageName += string.Format(StringTableManager.GetString(UIText.PurchaseLimitLifely),
                                                    purchaseCount, _packageProductData.packageShopData.purchasecountperlimit);
                    }
                    // 사실 이 조건이 되면 구매할 수 없음.
                    else
                    {
                        packageName += StringTableManager.GetString(ClientMessage.PurchaseLimitOverLifely);
                    }
                    break;
            }
        }

        string purchasePrice = ShopManager.instance.GetRealPriceString(_packageProductData.packageShopData.cashPrice);

        // OnConfirmPurchaseMessageResult receives the box's result and decides whether the
        // purchase proceeds.
        ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.NormalPopupGUI,
                                                   new MessageBoxData.DelegateResultHanlder(OnConfirmPurchaseMessageResult),
                                                   packageName, purchasePrice, string.Empty,
                                                   SpriteManager.GetShopMoneyIconName(RewardType.RealCash));

        // The shopId is sent in uppercase hexadecimal. For example, 255 is sent as "FF".
        GameStatistics.instance.PackageShop("Funnel_02_SelectItem", _packageProductData.packageShopData.shopId.ToString("X"));
    }

    private void OnSoulGearDetailButtonPressed(GameObject go)
    {
        if (_packageProductData == null || _packageProductData.packageShopData == null ||
            _packageProductData.itemShopDataDic == null || _packageProductData.itemShopDataDic.Count == 0)
        {
            return;
        }
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        // The package popupId is stored on GUIManager before the soul gear window opens.
        GUIManager.instance.packagePopupID = _packageSaleData.popupId;
        SoulGearGUI soulGearWindow = GUIManager.instance.OpenAndReturnWindow(WindowType.SoulGearGUI) as SoulGearGUI;
        SoulGearTable soulGearData = SoulGearTableManager.GetData(soulGearId);

        // An owned creature matching the soul gear's creatureId is previewed with the player's own
        // data. Otherwise the base CreatureData for that id is used.
        InventoryCreatureData invendataCreatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(soulGearData.creatureId);
        soulGearWindow.isPackageShopPreview = true;
        if (invendataCreatureData == null)
        {
            CreatureData creatureData = CreatureDataManager.GetData(soulGearData.creatureId);
            soulGearWindow.SetCreatureSoulGear(creatureData);
        }
        else
        {
            soulGearWindow.SetCreatureSoulGear(invendataCreatureData);
        }
    }
    #region callback
    private void OnConfirmPurchaseMessageResult(MessageBoxResult result)
    {
        // Any result other than Ok ends the flow with no purchase.
        if (result.resultType != MessageBoxData.ResultType.Ok) return;

        // Sends the shopId with the popupId from the sale data given to SetItemData.
        InAppPurchaseManager.instance.Purchase(_packageProductData.packageShopData.shopId, _packageSaleData.popupId);
    }

    #endregion // callback
}
