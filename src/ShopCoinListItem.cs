/*
 * Renders one shop row for a purchasable entry (gene, creature, equipment, item, costume, gacha or
 * currency) and runs that entry's purchase flow. Either SetShopData overload stores the row's data
 * through the base class, then ExcuteUpdate picks a resource type and calls ExcuteUpdateInfo. That
 * method hides every optional widget, applies the purchase-limit state, creates the icon if needed
 * and fills the widgets for that type. A click goes from OnClickSelect to ShowPurchaseMessageBox,
 * which opens a count picker or confirm box whose callback reaches TryPurchase. Handlers
 * registered in Awake and Start rebuild the row after purchases, daily resets, hero creation and
 * limit updates, and isContentsShopList decides whether currentShopContentsData or currentShopData
 * is read throughout.
 */
using UnityEngine;
using System;

public class ShopCoinListItem : ShopListItem
{
	[SerializeField]
	private UILabel geneCountWithHeroLabel;
	
	private GameObject _geneCountWithHeroLabelGameObject;
	/// <summary>
	/// Looks up the label's parent GameObject once and caches it, so the whole label group can be
	/// toggled, not just the text; it stays null while geneCountWithHeroLabel is unassigned.
	/// </summary>
	private GameObject geneCountWithHeroLabelGameObject
	{
		get
		{
			if (_geneCountWithHeroLabelGameObject == null && geneCountWithHeroLabel != null)
			{
				_geneCountWithHeroLabelGameObject = geneCountWithHeroLabel.transform.parent.gameObject;
			}
			
			return _geneCountWithHeroLabelGameObject;
		}
	}

	[SerializeField]
	private UILabel geneCountLabel;
	[SerializeField]
	private UISlider geneGauge;
	[SerializeField]
	private UILabel[] uiAddStats;
	[SerializeField]
	private UILabel detailLabel;

	/// <summary>
	/// Only ServerResourceType.Shop (costume) entries use constumeIcon; every other type uses
	/// shopIcon. CreateIcon instantiates each on first need and reuses it, and OnDestroy destroys
	/// both.
	/// </summary>
	private PortraitIconAsConstume constumeIcon;
	private RewardIcon shopIcon;
	
	private GeneData geneData;
	protected CostumeData currentCostumeData;

	/// <summary>
	/// Set on every rebuild so OnClickSelect can send costume entries to the costume window instead
	/// of the purchase flow.
	/// </summary>
	protected ServerResourceType serverResourceType;

	/// <summary>
	/// True only while a weekly-limited entry has used up its purchases; it gates the countdown in
	/// Update and is cleared at the start of each rebuild.
	/// </summary>
	private bool isUpdateTime = false;
	private double elpasedMilliSencondTime = 0.0;
	
	/// <summary>
	/// Shop events are bound here and released only in OnDestroy, so a disabled row still receives
	/// them; OnUpdateDailyData checks activeSelf itself for that reason.
	/// </summary>
	protected override void Awake()
	{
		EventGenerator.instance.OnShopBuyReadyComplete += OnShopBuyReadyComplete;
		EventGenerator.instance.OnShopBuyComplete += OnShopBuyComplete;
		EventGenerator.instance.OnUpdateDailyData += OnUpdateDailyData;
		EventGenerator.instance.OnContentsShopEvent += OnContentsShopEvent;
		EventGenerator.instance.OnUpdateLimitCount += OnUpdateLimitCount;
	}

	protected override void Start()
	{
		EventGenerator.instance.OnInventoryCreature += OnCreatureInventory;
	}

	/// <summary>
	/// Click handlers are added here and removed in OnDisable, so repeated enable and disable
	/// cycles leave one handler per button.
	/// </summary>
	protected override void OnEnable()
	{
		UIEventListener.Get(selectButton.gameObject).onClick += OnClickSelect;

		if (showDetailButton != null)
		{
			UIEventListener.Get(showDetailButton.gameObject).onClick += OnClickDetailButton;
		}
	}

	/// <summary>
	/// Runs only while the weekly repurchase countdown is visible. The remaining time until
	/// GameScheduler.instance.refreshPVPTime is added in milliseconds to an accumulator, and the
	/// label is rewritten once the sum reaches 200, after which the sum restarts at zero. With an
	/// hour left, 3,600,000 ms are added and the label updates that same frame.
	/// </summary>
	protected void Update()
	{
		if (isUpdateTime == false)
		{
			return;
		}

		TimeSpan deltaConvertDateTime = GameScheduler.instance.refreshPVPTime - UtilFunc.GetUtcNow();
		
		elpasedMilliSencondTime += deltaConvertDateTime.TotalMilliseconds;
		if (elpasedMilliSencondTime < 200.0)
		{
			return;
		}
		elpasedMilliSencondTime = 0.0;

		bool isDay;
		// The label shows the remaining seconds as formatted by GameRule; the isDay flag it
		// returns is not used here.
		repurchaseLeftTimeLabel.text = GameRule.instance.GetDestTimeString(deltaConvertDateTime.TotalSeconds, out isDay);
	}

	protected override void OnDisable()
	{
		if (selectButton != null)
		{
			UIEventListener.Get(selectButton.gameObject).onClick -= OnClickSelect;
		}

		if (showDetailButton != null)
		{
			UIEventListener.Get(showDetailButton.gameObject).onClick -= OnClickDetailButton;
		}
	}

	/// <summary>
	/// Releases what this row owns: the two icons it instantiated, the creature-inventory
	/// subscription made in Start and the shop subscriptions made in Awake.
	/// </summary>
	protected override void OnDestroy()
	{
		shopItemSprite.Clear();
		EventGenerator.instance.OnInventoryCreature -= OnCreatureInventory;

		if (shopIcon != null)
		{
			UtilFunc.Destroy(shopIcon.gameObject);
		}

		if (constumeIcon != null)
		{
			UtilFunc.Destroy(constumeIcon.gameObject);
		}

		EventGenerator.instance.OnShopBuyReadyComplete -= OnShopBuyReadyComplete;
		EventGenerator.instance.OnShopBuyComplete -= OnShopBuyComplete;
		EventGenerator.instance.OnUpdateDailyData -= OnUpdateDailyData;
		EventGenerator.instance.OnContentsShopEvent -= OnContentsShopEvent;
		EventGenerator.instance.OnUpdateLimitCount -= OnUpdateLimitCount;
	}

	/// <summary>
	/// Both overloads let the base class store the row data first, because ExcuteUpdate reads
	/// currentShopContentsData or currentShopData.
	/// </summary>
	public override void SetShopData(ShopContentsData shopContentsData, RewardType rewardType)
	{
		base.SetShopData(shopContentsData, rewardType);

		ExcuteUpdate();
	}

	public override void SetShopData(ShopData shopData)
	{
		base.SetShopData(shopData);

		ExcuteUpdate();
	}

	/// <summary>
	/// Contents-shop entries bring their own resource type, id and counts, with resourceCount2
	/// passed as the level and no sale rate. Regular shop entries are always drawn as a Gene with
	/// level 1 and the entry's sale rate.
	/// </summary>
	private void ExcuteUpdate()
	{
		if (isContentsShopList == true)
		{
			ServerResourceType resourceType = (ServerResourceType)currentShopContentsData.resourceType;

			ExcuteUpdateInfo(resourceType, currentShopContentsData.resourceId, currentShopContentsData.resourceCount, currentShopContentsData.resourceCount2, 0.0f);
		}
		else
		{
			// ContentsShop의 경우 유니크 아이템 중복 구매에 대한 허용을 고려하여 수를 1로 고정한다.
			ExcuteUpdateInfo(ServerResourceType.Gene, currentShopData.itemId, currentShopData.count, 1, currentShopData.sale);
		}
	}

	/// <summary>
	/// Costume entries get a portrait costume icon and all others a reward icon. Each is built from
	/// the WidgetGUIPrefabs window's prefabs only when still missing, then placed under
	/// portraitParentObject with its local position reset to the parent's origin.
	/// </summary>
	private void CreateIcon(ServerResourceType resourceType)
	{
		if (resourceType == ServerResourceType.Shop)
		{
			if (constumeIcon == null)
			{
				WidgetGUIPrefabs widgetGUIPrefabs = GUIManager.instance.GetWindow(WindowType.WidgetGUIPrefabs) as WidgetGUIPrefabs;
				PortraitIconAsConstume portraitIconPrefab = widgetGUIPrefabs.constumeIconPrefab;

				constumeIcon = (PortraitIconAsConstume)Instantiate(portraitIconPrefab);

				UtilFunc.SetTransform(constumeIcon.gameObject, portraitParentObject.transform, portraitIconPrefab.transform);
				constumeIcon.transform.localPosition = Vector3.zero;
			}
		}
		else
		{
			if (shopIcon == null)
			{
				WidgetGUIPrefabs widgetGUIPrefabs = GUIManager.instance.GetWindow(WindowType.WidgetGUIPrefabs) as WidgetGUIPrefabs;

				shopIcon = (RewardIcon)Instantiate(widgetGUIPrefabs.rewardIconPrefab);

				// The reward icon is positioned using the item icon prefab's transform as
				// reference, not the reward icon prefab's.
				UtilFunc.SetTransform(shopIcon.gameObject, portraitParentObject.transform, widgetGUIPrefabs.itemIconPrefab.transform);
				shopIcon.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Rebuilds the row from scratch. Every optional widget is hidden and geneData and
	/// currentCostumeData are cleared first, so nothing from a previous entry survives when the row
	/// shows a different type. The limit state, icon scale and icon creation follow, then the
	/// per-type switch turns on only what that type needs.
	/// </summary>
	private void ExcuteUpdateInfo(ServerResourceType resourceType, int itemID, int count, int level, float saleRate)
	{
		shopItemSprite.gameObject.SetActive(false);
		shopItemSpriteRecommend.gameObject.SetActive(false);
		portraitParentObject.SetActive(true);
		currentMonsterCountParent.SetActive(false);
		geneImageParent.SetActive(false);
		uiCostumeGroup.SetActive(false);

		if (shopIcon != null)
		{
			shopIcon.gameObject.SetActive(false);
		}

		if (constumeIcon != null)
		{
			constumeIcon.gameObject.SetActive(false);
		}

		shopItemSprite.gameObject.SetActive(false);
		geneData = null;
		currentCostumeData = null;

		jewerlyBonusParentGameObject.SetActive(false);
		jewerlyBaseCountLabel.gameObject.SetActive(false);
		jewerlyBaseCountCenterLabel.gameObject.SetActive(false);
		realMoneyGameObject.SetActive(false);
		goldNoBonusCountParentGameObject.SetActive(false);
		manastoneCountLabelParentGo.SetActive(false);

		if (detailLabel != null)
		{
			detailLabel.gameObject.SetActive(false);
		}

		// 리뉴얼 UI
		if (currentShopContentsData != null)
		{
			// Event-coin contents entries show an extra frame; this step only turns it on.
			if (currentShopContentsData.content == (int)ShopContentMenuType.CoinEvent)
			{
				if (eventCoinFrame != null)
				{
					eventCoinFrame.SetActive(true);
				}
			}
		}

		serverResourceType = resourceType;
		// Cleared on every rebuild so Update stops ticking unless the limit check below turns it
		// back on.
		isUpdateTime = false;

		if (currentShopContentsData != null)
		{
			int purchaseCount = 0;
			int shopId = currentShopContentsData.shopId;
			LimitCountType limitType = LimitCountType.ShopPurchaseCount;
			// Compares how many times this shop id was bought against its allowance, for example 3
			// bought with a limit of 3 shows the disabled overlay. Weekly entries also show the
			// repurchase countdown. This method only turns the overlay on; OnUpdateLimitCount
			// turns it off for weekly entries.
			purchaseCount = LimitCountManager.instance.GetLimitCount(limitType, shopId);
			if (purchaseCount >= currentShopContentsData.purchasecountperlimit)
			{
				disablePurchase.SetActive(true);
				if (currentShopContentsData.purchaselimittype == (int)LimitCountPeriodType.OnceAWeek)
				{
					repurchaseTimeParent.SetActive(true);
					isUpdateTime = true;
					elpasedMilliSencondTime = 0.0;
				}
			}
		}

		if (isUpdateTime == false)
		{
			repurchaseTimeParent.SetActive(false);
		}

		// Type cases below enlarge the icons, so scales go back to one before the icon is reused
		// for another entry.
		if (shopIcon != null)
		{
			shopIcon.transform.localScale = Vector3.one;
		}

		if (constumeIcon != null)
		{
			constumeIcon.transform.localScale = Vector3.one;
		}

		// Must come before the switch, since each case dereferences shopIcon or constumeIcon.
		CreateIcon(resourceType);

		switch (resourceType)
		{
			case ServerResourceType.Monster:
				geneCountLabel.text = string.Empty;
				geneGauge.value = 0.0f;

				// Counts owned monsters whose dataId matches the shop item id.
				int targetCreatureRowcount = 0;
				int monsterCount = InventoryMonsterManager.instance.items.Count;
				if (monsterCount >= 0)
				{
					for (int i = 0; i < monsterCount; i++)
					{
						InventoryMonsterData monsterData = InventoryMonsterManager.instance.items[i];
						if (itemID == monsterData.dataId)
						{
							++targetCreatureRowcount;
						}
					}
				}

				// The level argument comes from resourceCount2 for contents entries; the icon is
				// drawn 1.28 times larger in width and height.
				shopIcon.ShowIconAsMonster(itemID, true);
				shopIcon.uiRewardIcon.UpdateDisplayAtLevel(level);
				shopIcon.gameObject.SetActive(true);
				shopIcon.transform.localScale = new Vector3(1.28f, 1.28f, 1.0f);

				if (showDetailButton != null)
				{
					showDetailButton.gameObject.SetActive(true);
				}
				break;

			// The icon is enlarged to 1.33 only while the event coin shop window is open;
			// otherwise it keeps the scale of one set above.
			case ServerResourceType.Gene:
				geneData = GeneDataManager.instance.GetGeneData(itemID);
				if (GUIManager.instance.IsOpen(WindowType.EventCoinShop))
				{
                    shopIcon.transform.localScale = new Vector3(1.33f, 1.33f, 1.0f);
				}

                // When needCount is invalid or the creature is already owned, only the owned gene
                // count is shown. Otherwise the count reads have/need with a gauge, for example 30
                // owned of 120 needed shows "30/120" and a gauge of 0.25.
                if (Global.IsInvalidValue(geneData.needCount) || InventoryCreatureManager.instance.GetItemAsSameCreature(geneData.geneID) != null)
				{
					geneCountWithHeroLabel.text = string.Format(StringTableManager.GetString (UIText.StatInteger), geneData.haveCount);
					geneCountLabel.gameObject.SetActive(false);
					geneGauge.gameObject.SetActive(false);
					geneCountWithHeroLabelGameObject.SetActive(true);
				}
				else
				{
					string haveGeneCount = string.Format (StringTableManager.GetString (UIText.StatInteger), geneData.haveCount);
					string needGeneCount = string.Format (StringTableManager.GetString (UIText.StatInteger), geneData.needCount);
					geneCountLabel.text = string.Format ("{0}/{1}", haveGeneCount, needGeneCount);
					geneGauge.value = ((float)geneData.haveCount/(float)geneData.needCount);
					geneCountLabel.gameObject.SetActive(true);
					geneGauge.gameObject.SetActive(true);
					geneCountWithHeroLabelGameObject.SetActive(false);
				}
				
				geneImageParent.SetActive(true);
				shopIcon.ShowIconAsGene(geneData, count);

				shopIcon.gameObject.SetActive(true);
				break;

			case ServerResourceType.Equipment:
				shopIcon.ShowIconAsEquipment(itemID, true);
				shopIcon.gameObject.SetActive(true);

				if (showDetailButton != null)
				{
					showDetailButton.gameObject.SetActive(true);
				}

                shopIcon.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
				break;

			case ServerResourceType.Item:
				// The first-purchase label is reused here to show how many of this item are
				// already stacked in the inventory.
				int stackCount = InventoryItemManager.instance.ItemStackCount(itemID);
				firstPurchaseLabel.text = string.Format ("{0} {1}{2}", StringTableManager.GetString (ShopPopupMessage.CurrentCountDesc), string.Format(StringTableManager.GetString (UIText.StatInteger), stackCount), StringTableManager.GetString (ShopPopupMessage.ItemNationalCount));
				firstPurchaseLabelParent.SetActive(true);

				shopIcon.ShowIconAsItem(ItemManager.GetItem(itemID), count);
				shopIcon.gameObject.SetActive(true);

				SetDescription();

				if (showDetailButton != null)
				{
					showDetailButton.gameObject.SetActive(true);
				}
				break;

			// The contents entry's resourceId is looked up as a regular shop row and replaces
			// currentShopData. Only rows on the costume tab draw anything; a missing shop row or
			// costume returns early, leaving the portrait area active with both icons hidden.
			case ServerResourceType.Shop:
				currentShopData = ShopDataManager.GetData(currentShopContentsData.resourceId);
				if (currentShopData == null)
				{
					return;
				}

				if (currentShopData.tap == (int)ShopTapType.Costume)
				{
					currentCostumeData = CostumeDataManager.instance.GetCoustmeDataAtShopItemID(currentShopData.itemId);
					if (currentCostumeData == null)
					{
						return;
					}

					UpdateCosutem(currentShopData.itemId);
					uiCostumeGroup.SetActive(true);
					constumeIcon.gameObject.SetActive(true);
					constumeIcon.transform.localScale = new Vector3(0.92f, 0.92f, 0.92f);
				}
				break;
			
			case ServerResourceType.Gacha:
			case ServerResourceType.GachaSet:
			case ServerResourceType.GuildGacha:
				// Gacha icons are built from the contents shop id with a count of 1, not from the
				// resource id.
				shopIcon.ShowIconAsGachaContentShop(RewardType.Gacha, currentShopContentsData.shopId, 1, false, false, true);
				shopIcon.gameObject.SetActive(true);

				SetDescription();
				break;
			
			default:
				// Remaining types are treated as currencies: the server type is mapped to a reward
				// type and shown with the entry's count.
				RewardType rewardType = EnumFunctions.instance.GetRewardType(resourceType);
				shopIcon.ShowIconAsCost(rewardType, count, false, false, false, false, true);
				shopIcon.gameObject.SetActive(true);
				
				SetDescription();
				break;
		}
	}

	/// <summary>
	/// A description appears only for event-coin contents entries, and a desc of "-1" means there
	/// is none to show.
	/// </summary>
	private void SetDescription()
	{
		if (currentShopContentsData == null)
		{
			detailLabel.gameObject.SetActive(false);
			return;
		}

		if (currentShopContentsData.content != (int)ShopContentMenuType.CoinEvent)
		{
			detailLabel.gameObject.SetActive(false);
			return;
		}

		if (string.Equals("-1", currentShopContentsData.desc) == true)
		{
			detailLabel.gameObject.SetActive(false);
		}
		else
		{
			detailLabel.text = currentShopContentsData.desc;
			detailLabel.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Chooses the currency shown in the purchase popup: regular shop rows use Coin. Contents rows
	/// use honor coin, the active coin event's sprite or the guild currency for the tab. Other
	/// contents menus keep Coin with no icon name, and a coin event with no active info also leaves
	/// the icon name null.
	/// </summary>
	private void ShowPurchaseMessageBox(int shopID, string shopName, int price, LimitCountPeriodType limitCountPeriodType, int purchaseLimitCount, float saleRate)
	{
		RewardType rewardType = RewardType.Coin;

		string iconName = null;
		
		if (isContentsShopList == true)
		{
			switch((ShopContentMenuType)currentShopContentsData.content)
			{
				case ShopContentMenuType.Honor:
				{
					rewardType = RewardType.HonorCoin;
					iconName = SpriteManager.GetShopMoneyIconName(rewardType);
				}
				break;
				
				case ShopContentMenuType.CoinEvent:
				{
					rewardType = RewardType.CoinEvent;
					
					EventCoinEventInfo eventInfo = EventManager.instance.GetCoinEventInfo(CoinEventUseType.CoinEventUseShop);
					if (eventInfo != null)
					{
						iconName = eventInfo.coinSpriteName;
					}
				}
				break;

				case ShopContentMenuType.Guild:
				{
					// Guild rows on the dragon-stone tab pay with SoulStone; every other guild tab
					// pays with SoulGearChangePiece.
					if (currentShopContentsData.tab == (int)FriendshipMenuTapType.Store_DragonStone)
					{
						rewardType = RewardType.SoulStone;
					}
					else
					{
						rewardType = RewardType.SoulGearChangePiece;
					}

					iconName = SpriteManager.GetShopMoneyIconName(rewardType);
				}
				break;
				
				default:
				break;
			}
		}
		else
		{
			iconName = SpriteManager.GetShopMoneyIconName(rewardType);
		}

		// Limited entries read the purchase count first. A reached daily limit shows a completed
		// notice and stops before any price check, and daily entries set potion count data before
		// the affordability check.
		if (limitCountPeriodType != LimitCountPeriodType.None)
		{
			int purchasedCount = LimitCountManager.instance.GetLimitCount(LimitCountType.ShopPurchaseCount, shopID);
			if (limitCountPeriodType == LimitCountPeriodType.Daily)
			{
				if (purchasedCount >= purchaseLimitCount)
				{
					ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, null, StringTableManager.GetString(ShopPopupMessage.DailyPurchasedItem));
					return;
				}

				ShopManager.instance.SetPotionCountData(1, price, price);
			}
			
			// Stops without a popup when the entry cannot be afforded or bought, using the checker
			// that matches the row's data source.
			if (isContentsShopList == true)
			{
				if (ContentsShopManager.instance.IsEnablePurchase(currentShopContentsData, 1) == false)
				{
					return;
				}
			}
			else
			{
				if (ShopManager.instance.IsEnablePurchasePrice(currentShopData) == false)
				{
					return;
				}
			}
			
			string message = null;
			
			if (limitCountPeriodType == LimitCountPeriodType.Daily)
			{
				message = string.Format(StringTableManager.GetString(ShopPopupMessage.BuyDailyLimitCount), shopName, purchasedCount, purchaseLimitCount);
			}
			else
			{
				message = string.Format(StringTableManager.GetString(ShopPopupMessage.BuyPeriodLimitCount), shopName, purchasedCount, purchaseLimitCount);
			}

			ServerResourceType resourceType = ServerResourceType.None;
			int resourceCount = 1;
			int resourceCount2 = 1;
			
			// Regular rows map their item category to a server type, and resourceCount2 stays 1;
			// contents rows carry both counts directly.
			if (currentShopContentsData == null)
			{
				resourceType = EnumFunctions.instance.GetServerResourceType((ShopItemCategory)currentShopData.itemCategory);
				resourceCount = currentShopData.count;
			}
			else
			{
				resourceType = (ServerResourceType)currentShopContentsData.resourceType;
				resourceCount = currentShopContentsData.resourceCount;
				resourceCount2 = currentShopContentsData.resourceCount2;
			}

			// Stackable kinds open a count picker whose upper bound is the remaining allowance,
			// for example a limit of 5 with 2 bought allows up to 3; the chosen count returns
			// through OnResultCountHanlder. Other kinds get a confirm box that buys one.
			switch(resourceType)
			{
				case ServerResourceType.Monster:
				case ServerResourceType.Item:
				case ServerResourceType.Gene:
					StackCountPopupGUI stackCountWindow = GUIManager.instance.OpenAndReturnWindow(WindowType.StackCount) as StackCountPopupGUI;
					stackCountWindow.SetStackCountData(1, (purchaseLimitCount-purchasedCount), resourceCount, isContentsShopList, resourceType, rewardType, iconName, shopID,
					                                   StringTableManager.GetString(UIText.ShopPurchasePopupTitle), message, OnResultCountHanlder, resourceCount2);
				break;
				
				default:
					ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.NormalPopupGUI, OnMessageBoxConfirmPurchase, 
					                                        message, priceText, string.Empty, iconName);
				break;
			}
		}
		else
		{
			// Unlimited entries repeat the same checks and popup choice, but the count picker's
			// upper bound is fixed at 99999.
			if (isContentsShopList == true)
			{
				if (ContentsShopManager.instance.IsEnablePurchase(currentShopContentsData, 1) == false)
				{
					return;
				}
			}
			else
			{
				if (ShopManager.instance.IsEnablePurchasePrice(currentShopData) == false)
				{
					return;
				}
			}
			
			string message = string.Format(StringTableManager.GetString(ShopPopupMessage.BuyRebirthMaterialMonster), shopName);
			
			ServerResourceType resourceType = ServerResourceType.None;
			int resourceCount = 1;
			int resourceCount2 = 1;
			if (currentShopContentsData == null)
			{
				resourceType = EnumFunctions.instance.GetServerResourceType((ShopItemCategory)currentShopData.itemCategory);
				resourceCount = currentShopData.count;
			}
			else
			{
				resourceType = (ServerResourceType)currentShopContentsData.resourceType;
				resourceCount = currentShopContentsData.resourceCount;
				resourceCount2 = currentShopContentsData.resourceCount2;
			}
			
			switch(resourceType)
			{
				case ServerResourceType.Monster:
				case ServerResourceType.Item:
				case ServerResourceType.Gene:
					StackCountPopupGUI stackCountWindow = GUIManager.instance.OpenAndReturnWindow(WindowType.StackCount) as StackCountPopupGUI;
					stackCountWindow.SetStackCountData(1, 99999, resourceCount, isContentsShopList, resourceType, rewardType, iconName, shopID,
					                                   StringTableManager.GetString(UIText.ShopPurchasePopupTitle), message, OnResultCountHanlder, resourceCount2);
				break;
				
				default:
					ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.NormalPopupGUI, OnMessageBoxConfirmPurchase, message, priceText, string.Empty, iconName);
				break;
			}
		}
	}

	// ContentsShop용
	private ShopCategory GetShopCategory(ShopContentsData shopContentsData)
	{
		// Creature and item entries both map to FunctionalItem; any other type logs an error and
		// yields ShopCategory.None.
		switch ((ServerResourceType)shopContentsData.resourceType)
		{
			case ServerResourceType.Gene:		    return ShopCategory.Gene;
			case ServerResourceType.Monster:	    return ShopCategory.FunctionalItem;
			case ServerResourceType.Equipment:	    return ShopCategory.Equipment;
			case ServerResourceType.Item:		    return ShopCategory.FunctionalItem;
			default:
			Debug.LogError("Not deal with resourceType of ShopContentsData");
			break;
		}
		
		return ShopCategory.None;
	}

	/// <summary>
	/// Contents rows hand the purchase to ContentsShopManager, which returns false to stop. Regular
	/// rows recheck the price and, for the equipment category, equipment purchase rules, then send
	/// the request with the shop id as uppercase hexadecimal, for example 255 becomes "FF".
	/// </summary>
	private void TryPurchase(int purchaseCount)
	{
		if (isContentsShopList == true)
		{
			if (ContentsShopManager.instance.PurchaseShopItem(currentShopContentsData, purchaseCount) == false)
			{
				return;
			}
		}
		else
		{
			if (ShopManager.instance.IsEnablePurchasePrice(currentShopData) == false)
			{
				return;
			}
			
			// 용의 크리스탈 상자
			if (currentShopData.category == (int)ShopItemCategory.Equipment)
			{
				if (ShopManager.instance.IsCanPurchaseEquipment() == false)
				{
					return;
				}
			}
			
			NetworkManager.instance.SendShopBuy(currentShopData.shopId.ToString("X"), purchaseCount);
		}
	}

	/// <summary>
	/// Fills the stat labels in order, one per stat with a valid value, with each UpdateCostumeStat
	/// call returning the next free index. Labels past the last filled index are hidden, so a
	/// costume with two stats shows only the first two labels.
	/// </summary>
	void UpdateCosutem(int shopID)
	{
		CostumeData costumeData = CostumeDataManager.instance.GetCoustmeDataAtShopItemID(shopID);
		if (costumeData == null)
		{
			return;
		}
		
		if (costumeData == null)
		{
			return;
		}
		
		constumeIcon.UpdateDisplay(costumeData);

		bool isLordCostume = GameRule.instance.IsLordTableID(costumeData.creatureId);
		int postfixStatIndex = 0;
		if (Global.IsValidValue(costumeData.costumeHp))			postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonHp,			costumeData.costumeHp, 1.0f);
		if (Global.IsValidValue(costumeData.costumeMp))			postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonMp,			costumeData.costumeMp, 1.0f);
		if (Global.IsValidValue(costumeData.costumeAttack))		postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonAp,			costumeData.costumeAttack, 1.0f);
		// Values in this group are multiplied by 10000 before display, for example 0.0015 shows as
		// 15; the first three and last two stats are shown as stored.
		if (Global.IsValidValue(costumeData.costumeDr))			postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonDr,			costumeData.costumeDr, 10000.0f);
		if (Global.IsValidValue(costumeData.costumeCr))			postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonCr,			costumeData.costumeCr, 10000.0f);
		if (Global.IsValidValue(costumeData.costumeDgr))		postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonDgr,			costumeData.costumeDgr, 10000.0f);
		if (Global.IsValidValue(costumeData.costumeHr))			postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonHr,			costumeData.costumeHr, 10000.0f);
		if (Global.IsValidValue(costumeData.costumeCadr))		postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonCadr, costumeData.costumeCadr, 10000.0f);
		if (Global.IsValidValue(costumeData.costumeMastery))	postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonMastery,	costumeData.costumeMastery, 10000.0f);
		if (Global.IsValidValue(costumeData.costumeCar))		postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonCar,		costumeData.costumeCar, 10000.0f);	
		if (Global.IsValidValue(costumeData.costumeMovePoint))	postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonMoveRange,	costumeData.costumeMovePoint, 1.0f);
		if (Global.IsValidValue(costumeData.costumeMpRegen))	postfixStatIndex = UpdateCostumeStat(postfixStatIndex, isLordCostume, UIText.CommonManaRegen, costumeData.costumeMpRegen, 1.0f);
		
		for(int i=postfixStatIndex; i<uiAddStats.Length; ++i)
		{
			uiAddStats[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Once every label is used, the index is returned unchanged, so extra stats are dropped. Lord
	/// costumes prefix the stat name with the Hero text. The value keeps at most two decimals, so
	/// 12.5 shows "12.5" and 3 shows "3".
	/// </summary>
	int UpdateCostumeStat(int statIndex, bool isLordCostume, UIText statName, float statValue, float statDisplayMultipleValue)
	{
		if(statIndex >= uiAddStats.Length)
		{
			return statIndex;
		}
		
		GameObject uiAddStat = uiAddStats[statIndex].gameObject;
		if(uiAddStat.activeSelf == false)
		{
			uiAddStat.SetActive(true);
		}
		
		statValue *= statDisplayMultipleValue;
		if(isLordCostume)
		{
			uiAddStats[statIndex].text = string.Format("{0} {1} : {2:0.##}", StringTableManager.GetString(UIText.Hero), StringTableManager.GetString(statName), statValue);
		}else{
			uiAddStats[statIndex].text = string.Format("{0} : {1:0.##}", StringTableManager.GetString(statName), statValue);
		}
		
		return statIndex + 1;
	}
	
	private void OnClickSelect(GameObject go)
	{
		// A row showing the disabled overlay only plays the cancel sound and ignores the click.
		if(disablePurchase.activeSelf == true)
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (isContentsShopList == true)
		{
			// Costume entries open the costume window instead of buying. An owned creature is
			// passed as is; otherwise its table data is passed, together with the lord's current
			// costume when the creature is the lord.
			if (serverResourceType == ServerResourceType.Shop)
			{
				InventoryCreatureData inventoryCreatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(currentCostumeData.creatureId);

				GUIManager.instance.OpenWindow(WindowType.CostumeGUI);
				CostumeGUI uiCostume = GUIManager.instance.GetWindow(WindowType.CostumeGUI) as CostumeGUI;
				bool isContentsShop = currentShopContentsData != null ? true : false;

				if (inventoryCreatureData == null)
				{
					
					CreatureData creatureData = CreatureDataManager.GetData(currentCostumeData.creatureId);
					CostumeData costumeData  = null;
					if(GameRule.instance.IsLordTableID(creatureData.creatureId))
					{
						costumeData = LordUserManager.instance.lordData.costumeData;
					}
					uiCostume.SetCreatureCostume(creatureData, costumeData, isContentsShop);
				}else
				{
					uiCostume.SetCreatureCostume(inventoryCreatureData, isContentsShop);
				}
			}
			else
			{ 
				ShowPurchaseMessageBox(currentShopContentsData.shopId, currentShopContentsData.name, currentShopContentsData.purchaseNum, (LimitCountPeriodType)currentShopContentsData.purchaselimittype, currentShopContentsData.purchasecountperlimit, 0.0f);
			}
		}
		else
		{
			// Regular rows pass coin price and sale rate; contents rows pass purchaseNum as the
			// price and no sale rate.
			ShowPurchaseMessageBox(currentShopData.shopId, currentShopData.name, currentShopData.coinPrice, (LimitCountPeriodType)currentShopData.purchaselimittype, currentShopData.purchasecountperlimit, currentShopData.sale);
		}
	}

	/// <summary>
	/// Receives the count chosen in the stack-count popup and buys that many.
	/// </summary>
	private void OnResultCountHanlder(int resultCount)
	{
		TryPurchase(resultCount);
	}

	/// <summary>
	/// The confirm box buys exactly one, and only on OK.
	/// </summary>
	public void OnMessageBoxConfirmPurchase(MessageBoxResult resoultType)
	{
		if(resoultType.resultType == MessageBoxResultType.OK)
		{
			TryPurchase(1);
		}
	}

	/// <summary>
	/// Obtaining a hero from genes changes the gene display from a have/need gauge to the owned
	/// count, so the row is rebuilt.
	/// </summary>
	void OnCreatureInventory(CreatureInventoryEventType invenEvent,  long instanceID, bool isSuccess)
	{
		if(invenEvent  == CreatureInventoryEventType.OptainHeroFromGene)
		{
			ExcuteUpdate();
		}
	}

	/// <summary>
	/// Handles only regular-shop rows whose shop id matches the completed purchase. It shows the
	/// completion popup, whose OK plays the reward, then rebuilds the row to pick up new counts.
	/// </summary>
	private void OnShopBuyComplete(int shopID, Result_SHOP_BUY buyResult)
	{
		if (isContentsShopList == true)
		{
			return;
		}
		
		if (currentShopData.shopId != shopID)
		{
			return;
		}
		
		string message = string.Format(StringTableManager.GetString(ShopPopupMessage.CompletedItemBuy), currentShopData.name);
		ShopManager.instance.OpenShopMessageBox(OpenMessageBoxType.CompletedPopupGUI, OnMessageBoxPurchase, message);

		ExcuteUpdate();
	}

	/// <summary>
	/// Daily resets rebuild only active rows that show contents gene entries or regular
	/// Create-category entries.
	/// </summary>
	private void OnUpdateDailyData()
	{
		if (gameObject.activeSelf == false)
		{
			return;
		}

		if (isContentsShopList == true)
		{
			if (currentShopContentsData == null)
			{
				return;
			}
			else if (currentShopContentsData.resourceType != (int)ServerResourceType.Gene)
			{
				return;
			}
		}
		else
		{
			if (currentShopData == null)
			{
				return;
			}
			else if (currentShopData.category != (int)ShopItemCategory.Create)
			{
				return;
			}
		}
		
		// 크리스탈 상자 구매 가능 여부 갱신
		ExcuteUpdate();
	}

	private void OnMessageBoxPurchase(MessageBoxResult resoultType)
	{
		if (resoultType.resultType != MessageBoxResultType.OK)
		{
			return;
		}

		RewardPopupManager.instance.PlayReward();
	}

	/// <summary>
	/// After a contents purchase, the matching row rebuilds. For gacha it broadcasts
	/// RequstUpdateShopItem, and every other gacha row with the same resource id rebuilds on
	/// receipt; the row that raised the event skips it by its own shop id.
	/// </summary>
	private void OnContentsShopEvent(ContentsShopEvent contentsShopEvent, int shopID, int itemID)
	{
		if (contentsShopEvent == ContentsShopEvent.PurchaseComplete)
		{
			if (currentShopContentsData == null)
			{
				return;
			}
			
			if (currentShopContentsData.shopId != shopID)
			{
				return;
			}
			
			ExcuteUpdate();

			if (currentShopContentsData != null)
			{
				if (currentShopContentsData.resourceType == (int)ServerResourceType.Gacha)
				{
					EventGenerator.instance.UpdateContentsShopEvent(ContentsShopEvent.RequstUpdateShopItem, currentShopContentsData.shopId, currentShopContentsData.resourceId);
				}
			}
		}
		else if (contentsShopEvent == ContentsShopEvent.RequstUpdateShopItem)
		{
			if (currentShopContentsData == null)
			{
				return;
			}
			
			if (currentShopContentsData.shopId == shopID)
			{
				return;
			}
			
			if (currentShopContentsData.resourceType != (int)ServerResourceType.Gacha)
			{
				return;
			}
			
			if (currentShopContentsData.resourceId != itemID)
			{
				return;
			}
			
			ExcuteUpdate();
		}
	}

	/// <summary>
	/// An UpdateACC event clears the disabled overlay on weekly-limited contents rows; other limit
	/// types keep it until the next rebuild.
	/// </summary>
	private void OnUpdateLimitCount(LimitCountEvent limitCountEvent, long limitID)
	{
		if (limitCountEvent != LimitCountEvent.UpdateACC)
		{
			return;
		}

		if (currentShopContentsData == null)
		{
			return;
		}
		
		if (currentShopContentsData.purchaselimittype != (int)LimitCountPeriodType.OnceAWeek)
		{
			return;
		}

		disablePurchase.SetActive(false);
	}
}
