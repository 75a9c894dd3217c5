/*
 * Handles server responses to shop requests. Each handler rebuilds the request it sent from
 * postString and parses responseString into the matching result packet. On a non-success ERROR it
 * shows an alarm or runs a recovery action, then returns before touching game state. A successful
 * shop list response replaces or reloads the cached shop tables, then opens the shop window that
 * was asked for. Successful regular, contents, in-app billing and region or dungeon recharge
 * purchases all pass through OnUpdateShopBuy, which applies lord changes, grants rewards and
 * reports analytics. Stamina recharge, selling and item use update the lord and inventories
 * directly.
 */
using System;
using System.Collections.Generic;

using IXMERO.Tracking;

public partial class NetworkManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Applies the shop list response. On error it clears the requested tab, shows the server
	/// message and still resumes login. On success with is_update it replaces every shop table and
	/// saves the caches. Without is_update it loads the saved caches, but only if
	/// isNeedLoadShopDataCache is set. Login then resumes, and only in the lobby the window
	/// matching the pending tab is opened.
	/// </summary>
	void OnShopListData(string postString, string responseString)
	{
		Packet_GET_SHOP_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_SHOP_LIST>(postString);

		try
		{
			Result_GET_SHOP_LIST result = ParseRecievePacket<Result_GET_SHOP_LIST>(packet, responseString);
		}
		catch(Exception)
		{
		}

		Result_GET_SHOP_LIST resultPacket = ParseRecievePacket<Result_GET_SHOP_LIST>(packet, responseString);
		
		// The pending tab is reset to None on failure. Login is resumed here because this path
		// returns before the login check further down.
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			ShopManager.instance.SetOpenUITab(ShopUITabMenu.None);
			
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			
			if (GameApp.instance.gameSceneType == GameSceneType.Login)
				networkContentHelper.ProcessLogin();
			return;
		}
		
		// Promotion data is cleared on every successful response, whether or not the tables are
		// updated.
		ShopManager.instance.RemoveAllPromotionData();

		// A local_time equal to the DateTime default is treated as absent, and the previous
		// openShopLocalTime is kept.
		if (resultPacket.local_time != DateTime.MinValue)
		{
			ShopManager.instance.openShopLocalTime = resultPacket.local_time;
		}

		// is_update means the packet carries fresh tables; otherwise the copies cached earlier are
		// used.
		if (resultPacket.is_update)
		{
            try
            {
                // shopOpenTimeIdx is set first and reset to 0 in the catch, so an exception
                // anywhere in this sequence leaves it at 0 rather than at the new index.
                ShopManager.instance.shopOpenTimeIdx = resultPacket.shop_time_idx;
				// Both event lists are cleared before the loops below re-add them, so entries the
				// server no longer sends are dropped.
				ShopManager.instance.ClearEventInfo();
                ShopManager.instance.ClearEventSetEquip();

                ShopDataManager.instance.SetShopData(resultPacket.shop_list);
                PackageDataManager.instance.SetPackageData(resultPacket.shop_package_list);
				PackageEventControlManager.instance.SetPackageEventControlData(resultPacket.shop_package_control);
				PackagePopUpTableManager.instance.SetPackagePopupData(resultPacket.shop_package_popup);
				ShopContentsDataManager.instance.SetShopContentsData(resultPacket.shop_contents_list);

				// shop_sell_time and shop_setequip_event may be null; in that case the lists stay
				// empty after the clears above.
				if (resultPacket.shop_sell_time != null)
				{
					foreach (ShopSellTime eventInfo in resultPacket.shop_sell_time)
					{
						ShopManager.instance.AddEventInfo(eventInfo);
					}
				}

				if (resultPacket.shop_setequip_event != null)
				{
					foreach (ShopSetEquipEvent eventSetEquip in resultPacket.shop_setequip_event)
					{
						ShopManager.instance.AddEventSetEquip(eventSetEquip);
					}
				}

                // The costume inventory GUI is refreshed only outside the login scene.
                if (GameApp.instance.gameSceneType != GameSceneType.Login)
                {
                    InventoryCostumeManager.instance.UpdateGUIList();
                }

				// Saves run only after every set call, so an exception while setting skips all of
				// the saves.
				ShopDataManager.instance.SaveDataCache();
                PackageDataManager.instance.SaveDataCache();
				PackageEventControlManager.instance.SaveDataCache();
				PackagePopUpTableManager.instance.SaveDataCache();
                ShopManager.instance.SaveEventCache();
                ShopManager.instance.SaveEventSetEquipCache();
				ShopContentsDataManager.instance.SaveDataCache();
            }
			catch(System.Exception e)
			{
				ShopManager.instance.shopOpenTimeIdx = 0;
			}
            
			// The flag is cleared even after a caught failure, so a later response without
			// is_update won't reload the caches.
			ShopManager.instance.isNeedLoadShopDataCache = false;
			
			EventGenerator.instance.UpdateGUI(GUIEventType.UpdateShopList);
		}
		else if (ShopManager.instance.isNeedLoadShopDataCache == true)
		{
			// Each cached table is loaded once per time the flag is set. Later responses without
			// is_update keep what is already in memory.
			ShopDataManager.instance.LoadDataCache();
            PackageDataManager.instance.LoadDataCache();
			PackageEventControlManager.instance.LoadDataCache();
			PackagePopUpTableManager.instance.LoadDataCache();
            ShopManager.instance.LoadEventCache();
            ShopManager.instance.LoadEventSetEquipCache();
			ShopContentsDataManager.instance.LoadDataCache();
			
			ShopManager.instance.isNeedLoadShopDataCache = false;
		}

		// On success, login resumes whether the tables were updated, loaded from cache or left as
		// they were.
		if (GameApp.instance.gameSceneType == GameSceneType.Login)
			networkContentHelper.ProcessLogin();

		// Windows are opened only in the lobby scene.
		if (GameApp.instance.gameSceneType != GameSceneType.Lobby)
			return;

		// At most one window opens. The regular shop tab takes priority, then the contents shop
		// tabs Honor, CoinEvent and Guild; any other value opens nothing.
		if (ShopManager.instance.openTabMenu != ShopUITabMenu.None)
		{
			GUIManager.instance.OpenWindow(WindowType.Shop);
		}
		else
		if (ContentsShopManager.instance.openTabMenu == ShopContentMenuType.Honor)
		{
			// The PVP window is deactivated, not closed, before the contents shop window opens.
			WindowGUI pvpGUI = GUIManager.instance.GetWindow(WindowType.PVP);
			if (pvpGUI != null)
			{
				pvpGUI.gameObject.SetActive(false);
			}
			GUIManager.instance.OpenWindow(WindowType.ContentsShop);
		}
		else
		if (ContentsShopManager.instance.openTabMenu == ShopContentMenuType.CoinEvent)
		{
			// The main lobby is closed before the event coin shop opens.
			GUIManager.instance.CloseWindow(WindowType.MainLobby);
			GUIManager.instance.OpenWindow(WindowType.EventCoinShop);
		}
		else
		if (ContentsShopManager.instance.openTabMenu == ShopContentMenuType.Guild)
		{
			// Both guild-side windows are closed before the guild shop opens.
			GUIManager.instance.CloseWindow(WindowType.GuildLobbyGUI);
			GUIManager.instance.CloseWindow(WindowType.SoulGearGUI);
			GUIManager.instance.OpenWindow(WindowType.GuildShop);
		}
	}

	/// <summary>
	/// Handles a regular shop purchase. Full equipment or monster inventory errors ask the player
	/// to expand that inventory instead of showing the server message. Every failure sets
	/// purchasingShopID to -1. On success, the request's shop_code goes to OnUpdateShopBuy as a
	/// non-contents purchase.
	/// </summary>
	void OnShopBuy(string postString, string responseString)
	{
		
		Packet_SHOP_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
		Result_SHOP_BUY resultPacket = ParseRecievePacket<Result_SHOP_BUY>(packet, responseString);
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			switch(resultPacket.ERROR)
			{
			case ErrorCodes.ERROR_EQUIPMENT_INVEN_FULL:
				ShopManager.instance.ProcessAskExpandEquipmentInven();
				break;
			case ErrorCodes.ERROR_MONSTER_INVEN_FULL:
				ShopManager.instance.ProcessAskExpandMonsterInven();
				break;
			default:
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
				break;
			}
			ShopManager.instance.purchasingShopID = -1;
			return;
		}
		OnUpdateShopBuy(packet.shop_code, resultPacket, false);
		return;
	}

	/// <summary>
	/// Handles a contents shop purchase. A missing event-coin event sets the coin-event state to
	/// ServerError instead of raising an alarm. On success, OnUpdateShopBuy gets isContentsShop
	/// set, so the shop code is looked up in ShopContentsDataManager and not in ShopDataManager.
	/// </summary>
	void OnContentsShopBuy(string postString, string responseString)
	{
		Packet_SHOP_BUY_CONTENTS packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY_CONTENTS>(postString);
		Result_SHOP_BUY_CONTENTS resultPacket = ParseRecievePacket<Result_SHOP_BUY_CONTENTS>(packet, responseString);
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			if (resultPacket.ERROR == ErrorCodes.ERROR_ECOIN_NOT_FOUND_EVENT)
			{
				EventGenerator.instance.UpdateEventCoinChangeState(CoinEventStateType.ServerError);
			}
			else
			{
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			}
			return;
		}

		OnUpdateShopBuy(packet.shop_code, resultPacket, true);
		return;
	}

	/// <summary>
	/// Applies a successful purchase result to local state and analytics. shopCode is a hex string
	/// converted by ConvertHexU32. The three tracking strings come from one of three sources: the
	/// contents shop entry when isContentsShop is set, categoryOverride when it isn't -1, or else
	/// the regular shop entry's category. isInAppBilling changes the action and, at the end, stores
	/// the result instead of showing the completion box. Each section below runs only when its
	/// result field is present, so purchases that return only some fields still work.
	/// </summary>
	void OnUpdateShopBuy(string shopCode, Result_SHOP_BUY result, bool isContentsShop = false, bool isInAppBilling = false, int categoryOverride = -1)
	{
		int shopCodeValue = DataFunc.ConvertHexU32(shopCode);
		bool bIsEventCoinShop = false;
		bool bIsPVPPopulationNotice = false;
		ShopData shopData = null;
		ShopContentsData shopContentsData = null;

		string trackSource = null;
		string playAction = null;
		string trackTarget = null;
		if (isContentsShop)
		{
			// shopContentsData is used without a null check, so shopCodeValue must exist in the
			// contents shop table.
			shopContentsData = ShopContentsDataManager.GetData(shopCodeValue);
			trackSource = "event_shop";
			playAction = "purchase_item";
			trackTarget = PrefixUtil.GetEventShopId(shopContentsData.shopId);
		}
		else if (categoryOverride != -1)
		{
			// With an override, shopData stays null. That later skips the coin-price statistics
			// and the set-equip events.
			trackSource = ShopUtil.GetSource(categoryOverride);
			playAction = ShopUtil.GetAction(categoryOverride);
			trackTarget = ShopUtil.GetTarget(categoryOverride);
		}
		else
		{
			// Same precondition here: the code must exist in ShopDataManager.
			shopData = ShopDataManager.GetData(shopCodeValue);
			trackSource = ShopUtil.GetSource(shopData.category);
			playAction = ShopUtil.GetAction(shopData.category);
			trackTarget = ShopUtil.GetTarget(shopData.category, shopCodeValue);
		}

		// Source and target stay as chosen above; only the action changes for billing purchases.
		if (isInAppBilling)
			playAction = "purchase_iap";

		//코인을 매니스톤으로 변환하는데 코인 갯수를 바로 표기할수없어 코인 상점 구매만 예외로 둔다
		if (isContentsShop == false)
		{
			EventGenerator.instance.UpdateShopBuyReadyComplete(shopCodeValue, result);
		}

		//프렌드쉽 포인트가 줄었다면 PVP의 상점을 갱신한다
		LordUser lordUser = LordUserManager.instance.lordUser;
		// Deltas are computed before UpdateServerData overwrites the local lord values. For
		// example, local gold 1000 and returned gold 700 report -300. Gold and manastone are
		// reported only when IsValidValue accepts the returned value.
		if (result.lord_info != null)
		{
			if (result.lord_info.friendship_point < lordUser.friendShipPoint)
			{
				bIsPVPPopulationNotice = true;
			}

			if (Global.IsValidValue(result.lord_info.gold))
			{
				GameStatistics.instance.Gold(trackSource, result.lord_info.gold - lordUser.gold, playAction);
			}

			if (Global.IsValidValue(result.lord_info.manastone))
			{
				GameStatistics.instance.Manastone(trackSource, result.lord_info.manastone - lordUser.manaStone, playAction);
			}

			// Cash, both inventory caps and the expedition level are captured before the update,
			// so the differences after it can be reported.
			int cash = lordUser.cash;
			lordUser.cashBeforePurchased = cash;

			int maxSlotBeforePurchased = InventoryMonsterManager.instance.maxCount;
			int maxSlotEquipBeforePurchased = InventoryEquipmentManager.instance.maxCount;
			int expeditionLevelBeforePurchased = ExpeditionManager.instance.expeditionLevel;

			// Both trackers are created before UpdateServerData and asked to send after it. This
			// order places the server update between their construction and their sending.
			AccountSkillsHelper accountTracker = new AccountSkillsHelper(LordUserManager.instance.lordData);
			SkullsHelper payTracker = new SkullsHelper(trackSource, playAction, trackTarget);

			// UpdateServerData returns the flags of what changed, and UpdateLordInfo passes those
			// flags on.
			LordFlag changedFlags = LordUserManager.instance.UpdateServerData(result.lord_info);

			EventGenerator.instance.UpdateLordInfo(changedFlags);

			accountTracker.SendStateChange(false);
			payTracker.SendStateChange();

			int maxMonsterSlotNow = InventoryMonsterManager.instance.maxCount;
			// Only increases are reported. For example, caps of 100 then 110 send MaterialSlot(10,
			// 110).
			if (maxSlotBeforePurchased < maxMonsterSlotNow)
			{
				GameStatistics.instance.MaterialSlot(maxMonsterSlotNow - maxSlotBeforePurchased, maxMonsterSlotNow);
			}

			int maxEquipSlotNow = InventoryEquipmentManager.instance.maxCount;
			if (maxSlotEquipBeforePurchased < maxEquipSlotNow)
			{
				GameStatistics.instance.EquipmentSlot(maxEquipSlotNow - maxSlotEquipBeforePurchased, maxEquipSlotNow);
			}

			int expeditionLevelNow = ExpeditionManager.instance.expeditionLevel;
			if (expeditionLevelBeforePurchased < expeditionLevelNow)
			{
				// A rise in expedition level is sent as a progression event with the gain and the
				// new level. For example, going from 3 to 5 sends 2 and 5.
				ProgressionEvent expeditionLevelTracker = new ProgressionEvent("airship", "airship", 0, 0, expeditionLevelNow - expeditionLevelBeforePurchased, expeditionLevelNow);
				expeditionLevelTracker.Send();
			}
		}

		//이벤트 코인을 사용했을때
		if (result.event_coin != null)
		{
			// SetEventCoin receives the returned coin code and count together with the tracking
			// strings.
			lordUser.SetEventCoin(result.event_coin.ecoin_code, result.event_coin.ecoin_count, trackSource, trackTarget, playAction);

			EventGenerator.instance.UpdateLordInfo(LordFlag.EventCoin);
		}

		// Genes are applied one at a time. The coin-price statistic is sent once per purchase, and
		// only when a regular shop entry was resolved.
		if (result.genes != null && result.genes.Count > 0)
		{
			for (int i = 0; i < result.genes.Count; i++)
			{
				GeneDataManager.instance.UpdateGene(result.genes[i], trackSource, playAction);
			}

			if (isContentsShop == false && shopData != null)
				GameStatistics.instance.Coin(trackSource, -shopData.coinPrice, playAction);
		}
		
		if (result.creatures != null)
		{
			for (int i = 0; i < result.creatures.Count; i++)
			{
				// Each creature is added to inventory, counted in statistics, queued for the
				// reward popup and announced by its instance id.
				InventoryCreatureData data = new InventoryCreatureData(result.creatures[i]);

				InventoryCreatureManager.instance.AddItem(data);

				GameStatistics.instance.OptainCreature(trackSource, data, playAction);
				RewardPopupManager.instance.AddRewardHero(data, RecruitType.DNA);
				EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.OptainHeroFromGene, data.instanceId);
			}
		}

		if (result.equipments != null && result.equipments.Count > 0)
		{
			for (int i = 0; i < result.equipments.Count; i++)
			{
				// Each equipment piece is added, marked as newly obtained and counted in
				// statistics.
				InventoryEquipmentData data = new InventoryEquipmentData(result.equipments[i]);

				InventoryEquipmentManager.instance.AddItem(data);
				InventoryEquipmentManager.instance.SaveNewEquipmentOptain(data.instanceId);
				GameStatistics.instance.OptainEquipment(trackSource, result.equipments[i], playAction);

				EquipQuality equipQuality = (EquipQuality)data.data.quality;
			
				if (isContentsShop == false && shopData != null)
				{
					// Set equipment with secretegrade of 2 or more, bought from a resolved regular
					// shop entry, raises an equip-goods event carrying the shop id.
					if (data.isSetEquip() && data.data.secretegrade >= 2)
					{
						if (bIsEventCoinShop)
						{
							EventGenerator.instance.UpdateEquipGoodsGet(EquipGoodsGetType.GachaCash, data.instanceId, shopData.shopId);
						}
						else
						{
							EventGenerator.instance.UpdateEquipGoodsGet(EquipGoodsGetType.Gacha, data.instanceId, shopData.shopId);
						}
					}
				}
			}
		}

		// A dictionary entry is added for each book, and the dictionary is saved once after the
		// loop.
		if (result.equip_books != null)
		{
			foreach (EquipBook saveData in result.equip_books)
			{
				EquipmentDictionaryManager.instance.AddEquipmentDataID(saveData.equip_code, saveData.book_idx);
			}

			EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
		}

		if (result.monsters != null && result.monsters.Count > 0)
		{
			bool bShowFlyingCoin = false;
			// The coin statistic for monsters is sent only while the shop window is open on its
			// Coin tab. Monsters bought from any other tab report no coin cost.
			ShopGUI shopGUI = GUIManager.instance.GetWindow(WindowType.Shop) as ShopGUI;
			if (shopGUI != null && shopGUI.GetTabMenuType() == ShopUITabMenu.Coin)
				bShowFlyingCoin = true;

			for (int i = 0; i < result.monsters.Count; i++)
			{
				InventoryMonsterData data = new InventoryMonsterData(result.monsters[i]);
				InventoryMonsterManager.instance.AddItem(data);
				InventoryMonsterManager.instance.SaveNewCreatureOptain(data.instanceId);
				GameStatistics.instance.OptainMonster(trackSource, result.monsters[i], playAction);
			}

			if (isContentsShop == false && shopData != null && bShowFlyingCoin)
				GameStatistics.instance.Coin(trackSource, -shopData.coinPrice, playAction);
		}

		if (result.costumes != null)
		{
			for (int i = 0; i < result.costumes.Count; i++)
			{
				InventoryCostumeData data = new InventoryCostumeData(result.costumes[i]);

				InventoryCostumeManager.instance.AddItem(data);

				// A costume for the lord table ID goes to the lord data. Otherwise it goes to the
				// owned creature with that ID if there is one; if not, only the costume inventory
				// holds it.
				InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(data.data.creatureId);
				if (GameRule.instance.IsLordTableID(data.data.creatureId))
				{
					LordUserManager.instance.lordData.AddRetentionCostumes(data.data);
				}
				else if (creatureData != null)
				{
					creatureData.AddRetentionCostumes(data);
				}

				EventGenerator.instance.CostumeEvent(CostumeEvent.PurchasedCostume, -1, data.instanceId);
			}

			InventoryCostumeManager.instance.UpdateGUIList();
		}

		if (result.items != null)
		{
			for (int i = 0; i < result.items.Count; i++)
			{
				// UpdateItem receives the server item record. The hex item_code is converted again
				// so listeners are notified by numeric id.
				InventoryItemManager.instance.UpdateItem(result.items[i], trackSource, playAction, trackTarget);

				int itemId = DataFunc.ConvertHexU32(result.items[i].item_code);
				EventGenerator.instance.UpdateItem(itemId);
			}
		}

		bool bHaveQuest = false;

		if (result.permanent_achieve_arr != null)
		{
			// Each achievement flagged permanent_achieve is marked and its notification queued.
			// Notify runs once, after the limit counts and first purchase are updated.
			foreach (PermanentAchieve item in result.permanent_achieve_arr)
			{
				if (item.permanent_achieve == true)
				{
					SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(item.acv_permanent_code)));
					bHaveQuest = true;
				}
			}
		}

		DailyCountInfo limitCountPacket = result.daily_limit_count;
		if (limitCountPacket != null)
		{
			// The daily limit entry is found by type and its hex code read as 64-bit. A missing
			// entry is added; an existing one is updated in place.
			LimitCountInfo limitCountInfo = LimitCountManager.instance.GetLimitCountInfo(limitCountPacket.daily_type, DataFunc.ConvertHexU64(limitCountPacket.daily_code));
			if (limitCountInfo == null)
				LimitCountManager.instance.AddLimitCount(limitCountPacket);
			else
				limitCountInfo.UpdateLimitCount(limitCountPacket);
		}

		// The first purchase is recorded once per shop code; repeat calls add nothing.
		if (!ShopManager.instance.IsHaveFirstPurchase(shopCodeValue))
		{
			ShopManager.instance.AddFirstPurchase(shopCodeValue);
		}
		
		if (bHaveQuest == true)
			SystemNotificationManager.instance.Notify();

		if (isInAppBilling)
		{
			ShopManager.instance.StorePurchasedInfo(shopCodeValue, result);
		}
		else
		{
			// shopContentsData is null for non-contents purchases when it is passed to the message
			// box.
			ShopManager.instance.ShowCompletePurchaseMessageBox(shopCodeValue, result, isContentsShop, shopContentsData);
		}

		return;
	}
	
	//인게임에서 부활 재화로 캐쉬를 구매했을때
	void OnShopBuyDungeonResurrectionWithCash(string postString, string responseString)
	{
		Packet_SHOP_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
		Result_SHOP_BUY resultPacket = ParseRecievePacket<Result_SHOP_BUY>(packet, responseString);
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			// AlarmServerMessage receives OnResultErrorShopBuyDungeonResurrectionWithCash as the
			// callback that takes the MessageBoxResult.
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket, OnResultErrorShopBuyDungeonResurrectionWithCash);
			return;
		}

		// The pending resend for this command is removed only on success; on failure it is left in
		// place.
		NetworkManager.instance.RemovePacketResend(packet.CMD);
		//부활 코인만 구매한 것이기 때문에 자원 및 경험치는 없다.
		OnUpdateShopBuy(packet.shop_code, resultPacket);
		// The camp is resurrected with true only after the purchase has been applied.
		GameStage.instance.ResurrectionPlayerCamp(true);
		return;
	}

	/// <summary>
	/// Receives the message box result from a failed resurrection purchase. The result value is not
	/// examined before the main mission check runs.
	/// </summary>
	void OnResultErrorShopBuyDungeonResurrectionWithCash(MessageBoxResult result)
	{
		//구매에 실패하면 전멸로 간주한다.
		GameStage.instance.missionMgr.CheckCompletedMission(MAINSUBTYPE.MAINTYPE, MISSIONTYPE.NONE, false, StringTableManager.GetString(UIText.AllDiedInMainMission));
	}

	//스테미나 회복제로 획득한 이용권을 이용해서 던전 스테이지를 한번 더 입장 가능하게 해주는 기능
	void OnShopBuyRechageRegionCount(string postString, string responseString)
	{
		Packet_SHOP_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
		Result_SHOP_BUY resultPacket = ParseRecievePacket<Result_SHOP_BUY>(packet, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}

		// Unlike OnShopBuy, the shop code here comes from the result packet and not from the
		// request.
		OnUpdateShopBuy(resultPacket.shop_code, resultPacket);

		int regionCode = DataFunc.ConvertHexU32(packet.region_code);

		// The region clear record is used without a null check, so region_code must name a region
		// that has one. clearCount returns to 0 and rechargeClearCount counts each recharge.
		RegionClear regionClear = DungeonManager.instance.GetRegionClear(regionCode);
		regionClear.clearCount = 0; //카운트 회복
		regionClear.rechargeClearCount++;
		EventGenerator.instance.DungeonEvent(DungeonEvent.UpdateRegionClearCount);

		AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(ShopPopupMessage.StaminaRechargeComplete));
	}

	//스테미나 회복제로 획득한 이용권을 이용해서 몬스터 던전을 한번 더 입장 가능하게 해주는 기능
	void OnShopBuyRechageDungeonCount(string postString, string responseString)
	{
		Packet_SHOP_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
		Result_SHOP_BUY resultPacket = ParseRecievePacket<Result_SHOP_BUY>(packet, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}

		// The fixed category 29 makes the tracking strings come from ShopUtil for that category,
		// and shopData stays null.
		OnUpdateShopBuy(resultPacket.shop_code, resultPacket, false, false, 29);

		int dungeonCode = DataFunc.ConvertHexU32(packet.dungeon_code);

		// Same reset as for regions, applied to the dungeon clear record, with its own update
		// event.
		DungeonClear dungeonClearCount = DungeonManager.instance.GetDungeonClear(dungeonCode);
		dungeonClearCount.clearCount = 0;
		dungeonClearCount.rechargeClearCount++;
		EventGenerator.instance.DungeonEvent(DungeonEvent.UpdateDungeonClearCount);

		AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(ShopPopupMessage.StaminaRechargeComplete));
	}

	//쿠폰 사용
	void OnUseCoupon(string postString, string responseString)
	{
		Packet_COUPON packet = UtilFunc.JsonDeserialize<Packet_COUPON>(postString);
		Result_COUPON resultPacket = ParseRecievePacket<Result_COUPON>(packet, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			// Coupon errors go to AlarmClientMessage with the error code, not through the server
			// message path.
			AlarmManager.instance.AlarmClientMessage(resultPacket.ERROR);
			return;
		}

		//쿠폰 코드는 빈 문자이고 상품 코드가 들어있으면 쿠폰을 사용해서 상품을 얻은 것이다.
		if (string.IsNullOrEmpty(resultPacket.coupon_id) || resultPacket.coupon_id.CompareTo(string.Empty) == 0)
		{
			// Here the coupon granted a shop product. A message is shown only if the code exists
			// in ShopDataManager; otherwise nothing is shown.
			int shopCode = DataFunc.ConvertHexU32(resultPacket.shop_code);
			ShopData shopData = ShopDataManager.GetData(shopCode);

			//(x)을 구매하였습니다.^0
			if (shopData != null)
			{
				string message = string.Format(StringTableManager.GetString(ClientMessage.CouponRecieveResultDesc), shopData.name);
				AlarmManager.instance.AlarmClientMessage(message);
			}
		}
		else
		{
			// The coupon id is looked up in the string table with a first argument of 0. An
			// unknown id falls back to the fixed entry 26178, so stringTable is never null below.
			int couponId = DataFunc.ConvertHexU32(resultPacket.coupon_id);
			StringTable stringTable = StringTableManager.GetDataWithValue(0, couponId);
			if (stringTable == null)
			{
				//잘 못된 쿠폰입니다.
				stringTable = StringTableManager.GetDataWithValue(0, 26178);
			}

			string message = string.Format(StringTableManager.GetString(ClientMessage.CouponRecieveResultDesc), stringTable.text);
			AlarmManager.instance.AlarmClientMessage(message);
		}

		// The coupon window closes after either success branch; on failure it stays open.
		GUIManager.instance.CloseWindow(WindowType.CouponGUI);
	}
	
	/// <summary>
	/// Applies a stamina recharge purchase without using OnUpdateShopBuy. The lord info is updated
	/// between the creation and sending of a billing tracker. The daily limit and first purchase
	/// are then recorded, a confirmation box opens and the stamina gained is reported.
	/// </summary>
	void OnShopRechargeStamina(string postString, string responseString)
	{
		Packet_SHOP_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
		Result_SHOP_BUY resultPacket = ParseRecievePacket<Result_SHOP_BUY>(packet, responseString);
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			if (resultPacket.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
			{
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
				return;
			}
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}
		
		// Stamina is read before UpdateServerData, so the reported gain is new minus old. For
		// example, 20 to 80 reports 60 along with the max stamina.
		int prevStemina = LordUserManager.instance.lordUser.stamina;

		SkullsHelper billingTracker = new SkullsHelper("account", "recharge_energy");
		LordFlag changedFlags = LordUserManager.instance.UpdateServerData(resultPacket.lord_info);
		EventGenerator.instance.UpdateLordInfo(changedFlags);
		billingTracker.SendStateChange();

		// Same daily limit lookup as in OnUpdateShopBuy: add the entry when it is missing,
		// otherwise update it in place.
		DailyCountInfo limitCountPacket = resultPacket.daily_limit_count;
		if (limitCountPacket != null)
		{
			LimitCountInfo limitCountInfo = LimitCountManager.instance.GetLimitCountInfo(limitCountPacket.daily_type, DataFunc.ConvertHexU64(limitCountPacket.daily_code));
			if (limitCountInfo == null)
				LimitCountManager.instance.AddLimitCount(limitCountPacket);
			else
				limitCountInfo.UpdateLimitCount(limitCountPacket);
		}

		int shopCodeValue = DataFunc.ConvertHexU32(packet.shop_code);
		if (!ShopManager.instance.IsHaveFirstPurchase(shopCodeValue))
		{
			ShopManager.instance.AddFirstPurchase(shopCodeValue);
		}
		
		MessageBoxData messageData = new MessageBoxData();
		messageData.messageText = StringTableManager.GetString(ShopPopupMessage.StaminaRechargeComplete); // 스태미나를 충전하였습니다.
		messageData.messageBoxButtonType = MessageBoxShowType.OK;
		MessageBoxManager.instance.RequestOpen(ref messageData);

		GameStatistics.instance.StaminaRecharge("account", LordUserManager.instance.lordUser.stamina - prevStemina, LordUserManager.instance.lordUser.maxStamina, "recharge_energy");
	}
	
	/// <summary>
	/// Handles the server's check that an in-app product may be bought. On success the decoded shop
	/// code goes to ConfirmedPurchaseShop. On failure the error is logged, the purchase log is sent
	/// and the server message is shown.
	/// </summary>
	void OnShopEnableBuy(string postString, string responseString)
	{
		// waitingServerTime is set to 3 before parsing, the same as in OnShopBuyCash.
		PacketLockManager.instance.waitingServerTime = 3;
		Packet_SHOP_ENABLE_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_ENABLE_BUY>(postString);
		Result_SHOP_ENABLE_BUY resultPacket = ParseRecievePacket<Result_SHOP_ENABLE_BUY>(packet, responseString);
		
		InAppPurchaseManager.instance.AddLog(string.Format("OnShopEnableBuy"));
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			InAppPurchaseManager.instance.AddLog(string.Format("OnShopEnableBuy : " + resultPacket.ERROR.ToString()));
			InAppPurchaseManager.instance.SendLog();
			
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}
		
		int shopCode = DataFunc.ConvertHexU32(packet.shop_code);
		InAppPurchaseManager.instance.ConfirmedPurchaseShop(shopCode);
	}
	
	/// <summary>
	/// Handles the server's verification of a store purchase. ERROR_BILLING_USED is handled as
	/// success. Canceled or refunded purchases are consumed and reported. Any other error fails a
	/// restore outright, shows the message once retries are exhausted, or else raises the retry
	/// count and resends with the same request fields.
	/// </summary>
	void OnShopBuyCash(string postString, string responseString)
	{
		PacketLockManager.instance.waitingServerTime = 3;
		Packet_SHOP_BUY_CASH_GOOGLE packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY_CASH_GOOGLE>(postString);
		Result_SHOP_BUY_CASH_GOOGLE resultPacket = ParseRecievePacket<Result_SHOP_BUY_CASH_GOOGLE>(packet, responseString);
		
		InAppPurchaseManager.instance.AddLog("OnShopBuyCash : " + resultPacket.ToString());
		if (resultPacket.ERROR != ErrorCodes.SUCCESS && resultPacket.ERROR != ErrorCodes.ERROR_BILLING_USED)
		{
			InAppPurchaseManager.instance.AddLog("OnShopBuyCash#2 : " + resultPacket.ERROR.ToString());
			InAppPurchaseManager.instance.SendLog();
			
			//취소 또는 환급 된 경우는 무조건 실패 메세지 출력하고 소모 요청을 보냄
			if (resultPacket.ERROR == ErrorCodes.ERROR_BILLING_CANCELED
				|| resultPacket.ERROR == ErrorCodes.ERROR_BILLING_REFUNDED)
			{
				InAppPurchaseManager.instance.ResetRetryCount();
				
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
				
				InAppPurchaseManager.instance.Consume(packet.shop_code);
				
				try
				{
					// Exceptions while reporting are caught and ignored, so a logging failure
					// cannot stop this handler.
					string message = string.Format("{0}_{1}", resultPacket.ERROR.ToString(), packet.shop_code);
					LogReporter.instance.SendLogToServer("IAP_ERROR_BILLING", message, UnityEngine.LogType.Exception);
				}
				catch (Exception exception)
				{
					
				}
			}
			else
			{
				//만약 구매 복원 프로세스를 타고 있었을 경우 구매 실패 이벤트 를 호출하고 종료
				if (InAppPurchaseManager.instance.restorationPurchaseType != RestorationPurchaseType.None)
				{
					// During a restore there is no retry: the count is reset and Fail is raised.
					InAppPurchaseManager.instance.ResetRetryCount();
					
					EventGenerator.instance.UpdatePurchaseRestorationEvent(PurchaseRestorationEvent.Fail);
					return;
				}
				
				//최대 재시도 횟수 체크
				if (InAppPurchaseManager.instance.IsExceededRetry())
				{
					InAppPurchaseManager.instance.ResetRetryCount();
					
					AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
				}
				else
				{
					InAppPurchaseManager.instance.RaiseRetryCount();
					
					// The resend runs as a coroutine on this component. It reuses the original
					// request's shop code, country, price, code and signature, with an empty last
					// argument.
					base.StartCoroutine(instance.DeferredSendShopCashBuy(packet.shop_code, (VALRITOCountry)packet.country, packet.price, packet.code, packet.sign_data, string.Empty));
					
					try
					{
						string message = string.Format("{0}_{1}_{2}", resultPacket.ERROR.ToString(), InAppPurchaseManager.instance.GetCurrentRetryCount(), packet.shop_code);
						LogReporter.instance.SendLogToServer("RetryForGoods", message, UnityEngine.LogType.Exception);
					}
					catch (Exception exception)
					{
						
					}
				}
			}
			return;
		}
		
		// Success resets the retry count, so the next failure starts counting from zero.
		InAppPurchaseManager.instance.ResetRetryCount();
		
		//결과가 성공이면 기다리던 패킷 클리어
		NetworkManager.instance.RemovePacketResend(packet.CMD);
		
		string shopCode = packet.shop_code;
		int shopCodeValue = DataFunc.ConvertHexU32(shopCode);
		
		//구매하지 않은 아이템의 경우 첫구매자 보상 DB 갱신
		DailyCountInfo limitCountPacket = resultPacket.daily_limit_count;
		if (limitCountPacket != null)
		{
			LimitCountInfo limitCountInfo = LimitCountManager.instance.GetLimitCountInfo(limitCountPacket.daily_type, DataFunc.ConvertHexU64(limitCountPacket.daily_code));
			if (limitCountInfo == null)
				LimitCountManager.instance.AddLimitCount(limitCountPacket);
			else
				limitCountInfo.UpdateLimitCount(limitCountPacket);
		}
		// The first purchase is also recorded inside OnUpdateShopBuy, and the IsHaveFirstPurchase
		// check there makes the second call add nothing.
		if (!ShopManager.instance.IsHaveFirstPurchase(shopCodeValue))
		{
			ShopManager.instance.AddFirstPurchase(shopCodeValue);
		}
		
		// With isInAppBilling set, the result is stored instead of shown in a message box. Consume
		// is called only after every reward has been applied.
		OnUpdateShopBuy(packet.shop_code, resultPacket, false, true);
		InAppPurchaseManager.instance.Consume(packet.shop_code);
	}
	
	/// <summary>
	/// Applies a sell result. The gold delta is reported before UpdateServerData, using the local
	/// gold at that moment. sell_sutff_type picks the branch, and equipment is checked before
	/// monsters. Removed items are collected for the statistics call at the end of each branch.
	/// </summary>
	void OnShopSellItem(string postString, string responseString)
	{
		Packet_SHOP_SELL packet = UtilFunc.JsonDeserialize<Packet_SHOP_SELL>(postString);
		Result_SHOP_SELL resultPacket = ParseRecievePacket<Result_SHOP_SELL>(packet, responseString);
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}
		
		if (resultPacket.lord_info != null && Global.IsValidValue(resultPacket.lord_info.gold))
		{
			GameStatistics.instance.Gold("materials", resultPacket.lord_info.gold - LordUserManager.instance.lordUser.gold, "sell_materials");
		}
		
		if (resultPacket.lord_info != null)
		{
			LordFlag changedFlags = LordUserManager.instance.UpdateServerData(resultPacket.lord_info);
			EventGenerator.instance.UpdateLordInfo(changedFlags);
		}
		
		List<InventoryEquipmentData> equipItems = new List<InventoryEquipmentData>();
		// Contains does a substring test against the enum member's name.
		if (packet.sell_sutff_type.Contains(SellItemType.equip.ToString()))
		{
			List<InventoryCreatureData> equipCreatureItems = new List<InventoryCreatureData>();
			
			foreach (long param in packet.stuff_array)
			{
				InventoryEquipmentData inventoryEquipmentData = InventoryEquipmentManager.instance.GetItem(param);
				// Only worn equipment, with a valid creatureInstanceID, is unequipped. Each wearer
				// is added to the refresh list once, matched by instance id, so its model updates
				// a single time.
				if(inventoryEquipmentData != null && Global.IsValidValue(inventoryEquipmentData.creatureInstanceID))
				{
					InventoryCreatureData invenCreatureData = InventoryCreatureManager.instance.GetItem(inventoryEquipmentData.creatureInstanceID);
					invenCreatureData.UnSetEquipment(inventoryEquipmentData.instanceId);
					if (equipCreatureItems.Find(o => o.instanceId == invenCreatureData.instanceId) == null)
						equipCreatureItems.Add(invenCreatureData);
				}
				
				// RemoveItem is called for every id, even when GetItem found nothing; only items
				// that were found are reported.
				InventoryEquipmentManager.instance.RemoveItem(param);
				if (inventoryEquipmentData != null)
					equipItems.Add(inventoryEquipmentData);
			}
			for (int ii = 0; ii < equipCreatureItems.Count; ii++) 
			{
				equipCreatureItems[ii].UpdateModel();
			}
			
			EventGenerator.instance.UpdateShopSellItem();
			EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.EquipmentSell);
			GameStatistics.instance.RemoveEquipment("equipment", equipItems);
		}
		else if (packet.sell_sutff_type.Contains(SellItemType.mon.ToString()))
		{
			// 여러개에 대해서 동시에 팔수도 있음.
			List<InventoryMonsterData> monsterItems = new List<InventoryMonsterData>();
			foreach (long param in packet.stuff_array)
			{
				// A null result from RemoveItem is skipped, so only monsters actually removed are
				// reported.
				InventoryMonsterData inventoryMonsterData = InventoryMonsterManager.instance.RemoveItem(param);
				
				if (inventoryMonsterData != null)
					monsterItems.Add(inventoryMonsterData);
			}
			EventGenerator.instance.UpdateShopSellItem();
			EventGenerator.instance.UpdateMonsterInventory(MonsterInventoryEventType.MonsterSell);
			GameStatistics.instance.RemoveMonster("equipment", monsterItems);
		}
	}
	
	//인벤토리의 아이템을 사용
	void OnUseInvenItem(string postString, string responseString)
	{
		Packet_USE_ITEM packet = UtilFunc.JsonDeserialize<Packet_USE_ITEM>(postString);
		Result_USE_ITEM resultPacket = ParseRecievePacket<Result_USE_ITEM>(packet, responseString);
		
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			// On failure, item code 65537 triggers ResurrectionPlayerCamp(false) before the alarm
			// is shown.
			int itemCode = DataFunc.ConvertHexU32(packet.item_code);
			
			if (itemCode == 65537)
			{
				GameStage.instance.ResurrectionPlayerCamp(false);
			}
			
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}
		
		// The item is looked up by the index in the result before its count is updated. Type 1
		// resurrects the camp and type 3 charges PVP stamina.
		InventoryItemData item = InventoryItemManager.instance.GetItem(resultPacket.item.item_idx);
		if (item.itemType.type == 1)
		{
			GameStage.instance.ResurrectionPlayerCamp(true);
		}
		
		if (item.itemType.type == 3)
		{
			ProcessChargePVPStamina();
		}
		
		if (resultPacket.lord_info != null)
		{
			LordUser lordUser = LordUserManager.instance.lordUser;
			int staminaOld = lordUser.stamina;
			
			LordFlag changedFlags = LordUserManager.instance.UpdateServerData(resultPacket.lord_info);
			EventGenerator.instance.UpdateLordInfo(changedFlags);
			// A stamina gain is reported only when the changed flags include Stamina, using the
			// value read before the update.
			if (UtilFunc.HasFlag<LordFlag>(changedFlags, LordFlag.Stamina) == true)
				//스테미나 회복, 회복 수치 로그 추가
				GameStatistics.instance.StaminaRecharge("account", lordUser.stamina - staminaOld, lordUser.maxStamina, "recharge_energy");
		}
		
		// The item record is updated last, always with the account and recharge_energy tracking
		// strings.
		InventoryItemManager.instance.UpdateItem(resultPacket.item, "account", "recharge_energy");
	}
}
