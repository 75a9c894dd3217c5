/*
 * Handles server responses for the laboratory, the dimension-break mode, the package-shop popup,
 * the equipment book, birthday and terms checks, and promotions. Each handler rebuilds its request
 * from postString and passes it with the raw response to ParseRecievePacket. Any ERROR other than
 * SUCCESS is reported through AlarmManager and stops the handler. On success, the result goes to
 * the matching singleton manager, and an EventGenerator event lets other code react. The
 * stage-result handler saves both strings in dungeonPostString and dungeonResponseString, so
 * ExcuteDimensionGameResult can run then or later. The two HTTP promotion callbacks check a yes/no
 * flag before ShowWebViewForPromotion builds and opens a web page.
 */
#define UNITY_PRO

using UnityEngine;

using System;
using System.Text;

using BestHTTP;
using SimpleJSON;

using NPA;


public partial class NetworkManager: MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener
{
	/// Goods Collection
	private void OnGoodsCollection(string postString, string responseString)
	{
		// The same two-step parse, request from postString and then response, opens every handler
		// here; this one applies a gold collection result from the laboratory.
		Packet_USE_LABORATORY postPacket = UtilFunc.JsonDeserialize<Packet_USE_LABORATORY>(postString);
		Result_USE_LABORATORY packet = (Result_USE_LABORATORY)ParseRecievePacket<Result_USE_LABORATORY>(postPacket, responseString);
		// On failure the server message is shown and nothing else is applied, so statistics, lord
		// data and the collection manager keep their earlier values.
		if(packet.ERROR != ErrorCodes.SUCCESS) {
			AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
			return;
		}
				
		// prevLordUser is read before UpdateServerData is called below, so the gold difference
		// logged next is taken against the value held before this response.
		LordUser prevLordUser = LordUserManager.instance.lordUser;
		
		GameStatistics.instance.LaboratoryRewardGold(packet.info);
		
		// The gold statistic is logged only when lord_info.gold passes Global.IsValidValue; for
		// example, 1200 gold before and 1500 in the response logs 300.
		if(Global.IsValidValue(packet.lord_info.gold)) {
			GameStatistics.instance.Gold("camp", packet.lord_info.gold - prevLordUser.gold, "camp_collect", null);
		}
		
		// The helper is built before UpdateServerData and SendStateChange is called after
		// UpdateLordInfo, so those two calls sit between them; keep lord updates inside that span.
		IXMERO.Tracking.SkullsHelper SH = new IXMERO.Tracking.SkullsHelper("camp", "refill_collector");
		LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
		// The LordFlag value returned by UpdateServerData is passed unchanged to UpdateLordInfo,
		// so listeners learn which lord fields this response touched.
		EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);
		SH.SendStateChange();
		
		// The flag makes Notify run once, after every completed achievement has been queued, and
		// not at all when none completed.
		bool achievementCompleteFlag = false;
		if(packet.daily_achieve) {
			SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(packet.daily_achieve_code)));
			achievementCompleteFlag = true;
		}
		// permanent_achieve_arr may be null. Only entries whose permanent_achieve flag is set are
		// queued, and their hex codes go through ConvertHexU32 as the daily code does.
		if(packet.permanent_achieve_arr != null) {
			foreach(PermanentAchieve achieveInfo in packet.permanent_achieve_arr) {
				if(achieveInfo.permanent_achieve) {
					SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(achieveInfo.acv_permanent_code)));
					achievementCompleteFlag = true;
				}
			}
		}
		if(achievementCompleteFlag) {
			SystemNotificationManager.instance.Notify();
		}
		
		// The collection manager is told last, after lord data and achievements have been applied,
		// using level, exp, left_time and cash_count from info.
		GoodsCollectionManager.instance.ResultOfCollection(
			GoodsCollectionType.Gold, 
			packet.info.level,
			packet.info.exp,
			packet.info.left_time,
			packet.info.cash_count);
	}
	/// <summary>
	/// Follows the same steps as OnGoodsCollection for mana stone, but checks only the daily
	/// achievement and reports use_count and multiple instead of left_time.
	/// </summary>
	private void OnGoodsDrawCuts(string postString, string responseString)
	{
		Packet_USE_LABORATORY postPacket = UtilFunc.JsonDeserialize<Packet_USE_LABORATORY>(postString);
		Result_USE_LABORATORY packet = (Result_USE_LABORATORY)ParseRecievePacket<Result_USE_LABORATORY>(postPacket, responseString);
		if(packet.ERROR != ErrorCodes.SUCCESS) {
			AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
			return;
		}
		// As in the gold handler, the previous value is read before the update; 50 stones before
		// and 80 in the response logs 30.
		LordUser prevLordUser = LordUserManager.instance.lordUser;
		
		GameStatistics.instance.LaboratoryRewardManastone(packet.info);
		
		if(Global.IsValidValue(packet.lord_info.manastone)) {
			GameStatistics.instance.Manastone("camp", packet.lord_info.manastone - prevLordUser.manaStone, "camp_collect", null);
		}
		
		IXMERO.Tracking.SkullsHelper SH = new IXMERO.Tracking.SkullsHelper("camp", "refill_collector");
		LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
		EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);
		SH.SendStateChange();
		
		// Here Notify runs straight after the single daily achievement, since this response's
		// permanent list is not read.
		if(packet.daily_achieve) {
			SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(packet.daily_achieve_code)));
			SystemNotificationManager.instance.Notify();
		}

		GoodsDrawCutsManager.instance.ResultOfDrawCuts(
			GoodsDrawCutsType.ManaStone, 
			packet.info.level,
			packet.info.exp,
			packet.info.use_count,
			packet.info.cash_count,
			packet.multiple);
	}

	/// <summary>
	/// Applies a stamina refill from the laboratory; unlike the gold and mana handlers,
	/// achievements are queued and notified before any statistics or lord data change.
	/// </summary>
	private void OnGoodsReceipt(string postString, string responseString)
	{
		// 받기.
		Packet_USE_LABORATORY postPacket = UtilFunc.JsonDeserialize<Packet_USE_LABORATORY>(postString);
		Result_USE_LABORATORY packet = (Result_USE_LABORATORY)ParseRecievePacket<Result_USE_LABORATORY>(postPacket, responseString);
		if(packet.ERROR != ErrorCodes.SUCCESS) {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
			return;
		}

		if(packet.daily_achieve) {
			SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(packet.daily_achieve_code)));
			SystemNotificationManager.instance.Notify();
		}
		
		LordUser prevLordUser = LordUserManager.instance.lordUser;
		// prevStamina is an int copy taken before UpdateServerData, so the recharge logged below
		// is response stamina minus it; 40 before and 70 after logs 30, with max_stamina.
		int prevStamina = prevLordUser.stamina;

		GameStatistics.instance.LaboratoryRewardStamina(packet.info);                
       
		// Unlike the gold and mana paths, this statistic is logged without an IsValidValue check
		// on the response value.
		GameStatistics.instance.StaminaRecharge("camp", packet.lord_info.stamina - prevStamina, packet.lord_info.max_stamina, "camp_collect");

        LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
		EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);		
		
		GoodsReceiptManager.instance.ResultOfReceipt(
			GoodsReceiptType.Energy, 
			packet.info.level,
			packet.info.exp,
			packet.info.use_count,
			packet.info.cash_count);

		// The laboratory window is refreshed only when LaboratoryGUI.isOpen is true; the other
		// laboratory handlers here leave that to their own managers.
		if(LaboratoryGUI.isOpen)
		{
			GUIManager.instance.GetWindow<LaboratoryGUI>(WindowType.LaboratoryGUI).RefreshWindow();
		}
	}

	/// <summary>
	/// Applies a gene culture result: a gene reward, items and a creature reward, plus the count
	/// shown as newly gained.
	/// </summary>
	private void OnGeneCulture(string postString, string responseString)
	{
		Packet_REQ_TRANSFORM_GENE postPacket = UtilFunc.JsonDeserialize<Packet_REQ_TRANSFORM_GENE>(postString);
		Result_REQ_TRANSFORM_GENE packet = (Result_REQ_TRANSFORM_GENE)ParseRecievePacket<Result_REQ_TRANSFORM_GENE>(postPacket, responseString);
		if(packet.ERROR != ErrorCodes.SUCCESS) {
			AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
			
			// On failure the laboratory window, if one exists, still gets FinishGeneCulture, so it
			// can leave its in-progress state even though no reward arrived.
			LaboratoryGUI laboratoryGUI = GUIManager.instance.GetWindow<LaboratoryGUI>(WindowType.LaboratoryGUI);
			if(laboratoryGUI != null)
			{
				laboratoryGUI.FinishGeneCulture();
			}
			return;
		}

		// preGeneCount stays 0 when the response carries no reward_genes.
		int preGeneCount = 0;
		if(packet.reward_genes != null)
		{
			// The local gene entry is looked up before UpdateGene runs, so haveCount still holds
			// the count from before this reward.
			GeneData geneData = GeneDataManager.instance.GetGeneData(DataFunc.ConvertHexU32(packet.reward_genes.gene_code));
			if(geneData == null)
			{
				preGeneCount = packet.reward_genes.gene_count;
			}
			else
			{
				// If the response total exceeds the held count, the gain is the difference:
				// gene_count 7 with haveCount 5 gives 2. With gene_count 3 and haveCount 5, or no
				// local entry, the full gene_count is used.
				if (packet.reward_genes.gene_count > geneData.haveCount)
				{
					preGeneCount = packet.reward_genes.gene_count - geneData.haveCount;
				}
				else
				{
					preGeneCount = packet.reward_genes.gene_count;
				}
			}

			// UpdateGene runs only after the gain is computed; moving it earlier would make
			// haveCount already include the reward.
			GeneDataManager.instance.UpdateGene(packet.reward_genes, "camp", "camp_collect");

			// Permanent achievements are checked only inside this branch, so a response without
			// reward_genes never queues them here.
			bool achievementCompleteFlag = false;
			if(packet.permanent_achieve_arr != null) {
				foreach(PermanentAchieve achieveInfo in packet.permanent_achieve_arr) {
					if(achieveInfo.permanent_achieve) {
						SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(achieveInfo.acv_permanent_code)));
						achievementCompleteFlag = true;
					}
				}
			}
			if(achievementCompleteFlag) {
				SystemNotificationManager.instance.Notify();
			}
		}

		// Items are updated whether or not a gene was rewarded.
		InventoryItemManager.instance.UpdateItem(packet.item, "camp", "camp_collect");

		GeneCultureManager.instance.ResultOfGeneCulture(
			GeneCultureType.Gene, 
			packet.lab_info,
			packet.reward_creature, 
			packet.reward_genes,
			preGeneCount);
	}
	
	/// <summary>
	/// Applies a cooldown reset for gene culture; the lord data is updated inside the tracking
	/// span, and the manager receives the whole result.
	/// </summary>
	private void OnGeneCultureCharge(string postString, string responseString)
	{
		Packet_REQ_TRANSFORM_GENE postPacket = UtilFunc.JsonDeserialize<Packet_REQ_TRANSFORM_GENE>(postString);
		Result_REQ_TRANSFORM_GENE packet = (Result_REQ_TRANSFORM_GENE)ParseRecievePacket<Result_REQ_TRANSFORM_GENE>(postPacket, responseString);
		if(packet.ERROR != ErrorCodes.SUCCESS) {
			AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
			return;
		}
				
		LordUser prevLordUser = LordUserManager.instance.lordUser;
		
		IXMERO.Tracking.SkullsHelper SH = new IXMERO.Tracking.SkullsHelper("camp", "reset_token_cooldown");
		LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
		EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);
		SH.SendStateChange();

		// This handler does not call UpdateItem or UpdateGene itself; the item and gene parts are
		// passed to ResultOfGeneCultureCharge.
		GeneCultureManager.instance.ResultOfGeneCultureCharge(
			GeneCultureType.Gene, 
			packet.lord_info,
			packet.lab_info,
			packet.item,
			packet.reward_genes,
			packet.reward_creature);
	}
	

	/// <summary>
	/// Part of the login sequence: ProcessLogin is called on both the failure and success paths, so
	/// login goes on even when the dimension stat request fails.
	/// </summary>
	private void OnGetDimensionStatInfo(string postString, string responseString)
	{
		Packet_GET_MY_HEROES postPacket = UtilFunc.JsonDeserialize<Packet_GET_MY_HEROES>(postString);
		Result_GET_MY_HEROES packet = ParseRecievePacket<Result_GET_MY_HEROES>(postPacket, responseString);
		if(packet.ERROR != ErrorCodes.SUCCESS) 
		{
			// ERROR_PVP_CHECK_TIME is the one error handled without an alarm; every other error is
			// shown before login continues.
			if((ErrorCodes)packet.ERROR != ErrorCodes.ERROR_PVP_CHECK_TIME)
			{
				AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
			}

            networkContentHelper.ProcessLogin();
			return;
		}

        // On success the result is cached in DimensionBreakManager before the login sequence moves
        // on.
        DimensionBreakManager.instance.CacheCreatureDimentionStatInfo(packet);

        networkContentHelper.ProcessLogin();
	}

    /// <summary>
    /// Restarts dimension break; the input-blocking window is closed first, before parsing, so it
    /// closes on failure too.
    /// </summary>
    private void OnReqDimensionBreakRestart(string postString, string responseString)
    {
        GUIManager.instance.CloseWindow(WindowType.InputBreaker);

        Packet_REQ_RESET_PENETRATION postPacket = UtilFunc.JsonDeserialize<Packet_REQ_RESET_PENETRATION>(postString);
        Result_REQ_RESET_PENETRATION packet = ParseRecievePacket<Result_REQ_RESET_PENETRATION>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS)
        {
            // ERROR_PVP_CHECK_TIME is shown as a client message with no command context; all other
            // errors use the server message. Matching and rematching below do the same.
            if((ErrorCodes)packet.ERROR == ErrorCodes.ERROR_PVP_CHECK_TIME)
            {
                AlarmManager.instance.AlarmClientMessage((ErrorCodes)packet.ERROR);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }
            return;
        }

        // The order matters: my break info is reinitialised, stamina is reset from this response,
        // and only then does the async restart begin.
        DimensionBreakManager.instance.ReinitMyDimensionBreakInfo();
        DimensionBreakManager.instance.ResetMyDimensionStaminaInfo(packet);
        DimensionBreakManager.instance.RestartDimensionBreakAsync();
    }

    /// <summary>
    /// Applies a stage-matching result. The cached stage is compared with the response and, when
    /// they disagree on a non-mandatory request, the request is sent again instead of applying
    /// anything.
    /// </summary>
    private void OnReqDimensionStageMatching(string postString, string responseString)
    {
        GUIManager.instance.CloseWindow(WindowType.InputBreaker);

        Packet_REQ_STAGE_MATCHING postPacket = UtilFunc.JsonDeserialize<Packet_REQ_STAGE_MATCHING>(postString);
        Result_REQ_STAGE_MATCHING packet = ParseRecievePacket<Result_REQ_STAGE_MATCHING>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS) 
        {
            if((ErrorCodes)packet.ERROR == ErrorCodes.ERROR_PVP_CHECK_TIME)
            {
                AlarmManager.instance.AlarmClientMessage((ErrorCodes)packet.ERROR);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }
            return;
        }

        // Check whether to refresh data by comparing cached data with received data.
        bool isClearCachedStage = false;
        // Stage 10 with is_clear 1 skips the cache check entirely and marks the stage data for
        // refresh.
        if(packet.stage == 10 && 
            packet.is_clear == 1)
        {
            isClearCachedStage = true;
        }
        else
        {
            bool isValidData = true;
            // With no cached stage, the response is invalid only if it says is_continue. With a
            // cached stage, any mismatch in continue or clear state makes it invalid; for example,
            // cached isClear false against is_clear 1.
            DimensionStageInfo stageInfo = DimensionBreakManager.instance.GetDimensionStageInfo(packet.stage);
            if(stageInfo == null)
            {
                if(packet.is_continue == true)
                {
                    isValidData = false;
                }
            }
            else
            {
                bool isClear = packet.is_clear == 1;
                if(stageInfo.isContinue != packet.is_continue
                    || stageInfo.isClear != isClear)
                {
                    isValidData = false;
                }
            }

            // Only a request with is_mandatory false can trigger this resend. The same stage,
            // dg_code and combat_force are reused with true as the last argument, and this
            // response is then dropped.
            if(postPacket.is_mandatory == false && isValidData == false)
            {
                SendReqDimensionStageMatching(packet.stage, DataFunc.ConvertHexU32(packet.dg_code), postPacket.combat_force,true);
                return;
            }
        }

        // combo_win and rematching_count are stored for every success that reaches this point,
        // even when the stage info below is left alone.
        DimensionBreakManager.instance.SetMyDimensionBreakInfo(packet.combo_win, packet.rematching_count);

        // Stage info is replaced only for the stage-10 clear case, a mandatory request, or a
        // response that is not a continuation; a consistent continuation keeps its cached entry.
        if(isClearCachedStage == true ||
            postPacket.is_mandatory == true ||
            packet.is_continue == false)
        {
            // When the response's dg_code fails Global.IsInvalidValue, the request's dg_code is
            // copied in before the stage info is stored.
            if(Global.IsInvalidValue(packet.dg_code))
            {
                packet.dg_code = postPacket.dg_code;
            }
            DimensionBreakManager.instance.SetDimensionStageInfo(packet, packet.is_continue);
            DimensionBreakManager.instance.SetCurrentDimensionStageInfo(packet.stage);
        }

        // The success event fires after any stage update, so listeners read the stage already set
        // as current.
        EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.StartDimensionBreakSucceeded);
    }

    /// <summary>
    /// Applies a rematch. Unlike matching, it always overwrites the stage info and current stage,
    /// then updates the lord data inside a tracking span.
    /// </summary>
    private void OnReqDimensionStageRematching(string postString, string responseString)
    {
        GUIManager.instance.CloseWindow(WindowType.InputBreaker);

        Packet_REQ_STAGE_REMATCHING postPacket = UtilFunc.JsonDeserialize<Packet_REQ_STAGE_REMATCHING>(postString);
        Result_REQ_STAGE_REMATCHING packet = ParseRecievePacket<Result_REQ_STAGE_REMATCHING>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS)
        {
            if((ErrorCodes)packet.ERROR == ErrorCodes.ERROR_PVP_CHECK_TIME)
            {
                AlarmManager.instance.AlarmClientMessage((ErrorCodes)packet.ERROR);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }
            return;
        }

        DimensionBreakManager.instance.SetMyDimensionBreakInfo(packet.combo_win, packet.rematching_count);
        DimensionBreakManager.instance.SetDimensionStageInfo(packet);
        DimensionBreakManager.instance.SetCurrentDimensionStageInfo(packet.stage);
        
        IXMERO.Tracking.SkullsHelper SH = new IXMERO.Tracking.SkullsHelper("battle", "request_rematch");
        LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
        EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);
        SH.SendStateChange();

        // Fires the same success event type as the rematch-item purchase below.
        EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.RematchingCurrentStageSucceeded);
    }

    /// <summary>
    /// Handles buying the rematch item. Failure raises RematchingCurrentStageFailed before the
    /// alarm, so listeners can leave their waiting state even on error.
    /// </summary>
    private void OnBuyStageRematchingItem(string postString, string responseString)
    {
        Packet_SHOP_BUY postPacket = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
        Result_SHOP_BUY packet = ParseRecievePacket<Result_SHOP_BUY>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS) 
        {		
            EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.RematchingCurrentStageFailed);
            if((ErrorCodes)packet.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }			
            return;
        }

        // Lord data is applied before the daily limit and first-purchase records.
        LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
        EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);

        // The daily limit entry is keyed by daily_type and the 64-bit hex daily_code. A missing
        // entry is added and an existing one updated in place, so each key is recorded once.
        DailyCountInfo dailyCountInfo = packet.daily_limit_count;
        if(dailyCountInfo != null)
        {
            LimitCountInfo limitCountInfo = LimitCountManager.instance.GetLimitCountInfo(dailyCountInfo.daily_type,
                DataFunc.ConvertHexU64(dailyCountInfo.daily_code));
            if(limitCountInfo == null)
            {
                LimitCountManager.instance.AddLimitCount(dailyCountInfo);
            }
            else
            {
                limitCountInfo.UpdateLimitCount(dailyCountInfo);
            }
        }

        // The shop code comes from the request, not the response, and is marked as purchased only
        // if it was not already.
        int shopCode = DataFunc.ConvertHexU32(postPacket.shop_code);
        if(ShopManager.instance.IsHaveFirstPurchase(shopCode) == false)
        {
            ShopManager.instance.AddFirstPurchase(shopCode);
        }

        // Success reuses RematchingCurrentStageSucceeded, so the rematch flow sees a purchase like
        // a completed rematch.
        EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.RematchingCurrentStageSucceeded);       
    }

    /// <summary>
    /// Stores dimension stamina from the response, then raises UpdateDimensionStaminaSucceeded for
    /// listeners.
    /// </summary>
    private void OnUpdateDimensionStaminaInfo(string postString, string responseString)
    {
        Packet_UPDATE_RESET_COUNT postPacket = UtilFunc.JsonDeserialize<Packet_UPDATE_RESET_COUNT>(postString);
        Result_UPDATE_RESET_COUNT packet = ParseRecievePacket<Result_UPDATE_RESET_COUNT>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS) 
        {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            return;
        }

        DimensionBreakManager.instance.SetMyDimensionStaminaInfo(packet);
        EventGenerator.instance.UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType.UpdateDimensionStaminaSucceeded);
    }

    /// <summary>
    /// Starts a dimension stage. Failure goes to DimensionBreakManager.OnStartGameFailed with the
    /// command and error instead of an alarm.
    /// </summary>
    private void OnReqDimensionGameStart(string postString, string responseString)
    {
        Packet_REQ_STAGE_START postPacket = UtilFunc.JsonDeserialize<Packet_REQ_STAGE_START>(postString);
        Result_REQ_STAGE_START packet = ParseRecievePacket<Result_REQ_STAGE_START>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS)
        {
            DimensionBreakManager.instance.OnStartGameFailed(packet.CMD, (ErrorCodes)packet.ERROR);
            return;
        }

        // dungeon_key and replay are saved on the lord user before DungeonStart, and the scene
        // type is set to Dungeon before OnStartGameCompleted is told.
        LordUserManager.instance.lordUser.dungeonKey = packet.dungeon_key;
        LordUserManager.instance.lordUser.replay = packet.replay;
        LordUserManager.instance.dungeonClientReward.DungeonStart(null, false);

        GameApp.instance.gameSceneType = GameSceneType.Dungeon;
        DimensionBreakManager.instance.OnStartGameCompleted();
    }

    /// <summary>
    /// Receives a stage result. The strings are kept so that ExcuteDimensionGameResult can apply
    /// them now or when it is called later.
    /// </summary>
    private void OnReqDimensionGameResult(string postString, string responseString)
    {
        Packet_REQ_STAGE_RESULT postPacket = UtilFunc.JsonDeserialize<Packet_REQ_STAGE_RESULT>(postString);
        Result_REQ_STAGE_RESULT packet = ParseRecievePacket<Result_REQ_STAGE_RESULT>(postPacket, responseString);
        dungeonPostString = postString;
        dungeonResponseString = responseString;

        // Any result other than ERROR_NOT_CONNECTED_NETWORK, including other errors, clears the
        // save under Global.tagSave and the snapshot. A lost connection keeps them for a retry.
        if(packet.ERROR != ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
        {
            // 던전 저장 데이터 삭제
            ES2.Delete(Global.tagSave);
            GameSnapShotSystem.instance.DestroySnapShot();
        }

        // The result is applied at once only when the game-over window expects a refresh packet;
        // otherwise it waits in the two string fields.
        GameOverGUI gameOverGUI = GUIManager.instance.GetWindow(WindowType.GameOver) as GameOverGUI;
        if(gameOverGUI.isExpectRefreshPacket == true)
        {
            ExcuteDimensionGameResult();
        }
    }

    /// <summary>
    /// Applies the stored stage result. It returns false only when the network was not connected,
    /// and true once the result has been consumed.
    /// </summary>
    public bool ExcuteDimensionGameResult()
    {
        Packet_REQ_STAGE_RESULT postPacket = UtilFunc.JsonDeserialize<Packet_REQ_STAGE_RESULT>(dungeonPostString);
        Result_REQ_STAGE_RESULT packet = ParseRecievePacket<Result_REQ_STAGE_RESULT>(postPacket, dungeonResponseString);
        if(packet.ERROR != ErrorCodes.SUCCESS)
        {
            if((ErrorCodes)packet.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
            {
                // For a lost connection, FallbackSendReqDimensionGameResult is passed to the alarm
                // and the stored strings are kept, so a retry can still use them.
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet, FallbackSendReqDimensionGameResult);
                return false;
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }

            // Any other error still finishes the dungeon: it clears dungeonKey and auto mode,
            // raises ReadyDungeonResultData and empties the stored strings.
            LordUserManager.instance.lordUser.dungeonKey = 0;
            GameConfig.instance.isUsedAuto = false;
            EventGenerator.instance.DungeonEvent(DungeonEvent.ReadyDungeonResultData);

            dungeonPostString = String.Empty;
            dungeonResponseString = String.Empty;
            return true;
        }

        LordUserManager.instance.lordUser.dungeonKey = 0;
        // A win hands the result and the request's dg_code to TakeAndApplyReward. A loss only
        // applies lord_info.
        if(postPacket.is_win == true)
        {
            DimensionBreakManager.instance.TakeAndApplyReward(packet, postPacket.dg_code);
        }
        else
        {
            LordFlag updateResult = LordUserManager.instance.UpdateServerData(packet.lord_info);
            EventGenerator.instance.UpdateLordInfo(updateResult, LordFlagParameter.None);
        }

        bool achievementCompleteFlag = false;
        if(packet.daily_achieve) {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(packet.daily_achieve_code)));
            achievementCompleteFlag = true;
        }
        if(packet.permanent_achieve_arr != null) {
            foreach(PermanentAchieve achieveInfo in packet.permanent_achieve_arr) {
                if(achieveInfo.permanent_achieve) {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(achieveInfo.acv_permanent_code)));
                    achievementCompleteFlag = true;
                }
            }
        }
        if(achievementCompleteFlag) {
            SystemNotificationManager.instance.Notify();
        }

        // The clear statistic is logged with the request's stage on both win and loss, before the
        // result-ready event.
        GameStatistics.instance.DimenstionBreakClear(postPacket.stage);
        GameConfig.instance.isUsedAuto = false;
        EventGenerator.instance.DungeonEvent(DungeonEvent.ReadyDungeonResultData);

        dungeonPostString = String.Empty;
        dungeonResponseString = String.Empty;
        return true;
    }

    /// <summary>
    /// Only errors are handled here. ERROR_PVP_CHECK_TIME is silent, and a success changes no local
    /// state.
    /// </summary>
    private void OnDimensionBreakMatchingPP(string postString, string responseString)
    {    
        Packet_SET_SAVE_FORCE postPacket = UtilFunc.JsonDeserialize<Packet_SET_SAVE_FORCE>(postString);
        Result_SET_SAVE_FORCE packet = ParseRecievePacket<Result_SET_SAVE_FORCE>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS) 
        {
            if((ErrorCodes)packet.ERROR != ErrorCodes.ERROR_PVP_CHECK_TIME)
            {
                AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            }
            return;
        }       
    }
    
    private void OnLatency(string postString, string responseString)
    {
    }

    /// <summary>
    /// Another login step: ProcessLogin runs after both failure and success. On success,
    /// LoadPopupDataFromFile runs before the server popup_list is applied.
    /// </summary>
    private void OnGetMyPackageShopPopupInfoWhenLogin(string postString,string responseString) {
        Packet_GET_MY_SHOP_POPUP_INFO postPacket = UtilFunc.JsonDeserialize<Packet_GET_MY_SHOP_POPUP_INFO>(postString);
        Result_GET_MY_SHOP_POPUP_INFO packet = ParseRecievePacket<Result_GET_MY_SHOP_POPUP_INFO>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS ) 
        {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            networkContentHelper.ProcessLogin();
            return;
        }

        PackageShopManager.instance.LoadPopupDataFromFile();
        PackageShopManager.instance.SetPopupShowServerData(packet.popup_list);

        networkContentHelper.ProcessLogin();
    }
   
    /// <summary>
    /// The server's single popup entry is applied before the popup with the request's popup_code is
    /// refreshed.
    /// </summary>
    private void OnSetMyPackageShopPopupInfo(string postString,string responseString) {
        Packet_SET_MY_SHOP_POPUP_INFO postPacket = UtilFunc.JsonDeserialize<Packet_SET_MY_SHOP_POPUP_INFO>(postString);
        Result_SET_MY_SHOP_POPUP_INFO packet = ParseRecievePacket<Result_SET_MY_SHOP_POPUP_INFO>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS ) 
        {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            return;
        }

        PackageShopManager.instance.SetPopupShowServerData(packet.popup);
        PackageShopManager.instance.RefreshPopupShowData(postPacket.popup_code);
    }

    /// <summary>
    /// waitingServerTime is set to 3 before parsing, whatever the result.
    /// </summary>
    private void OnEquipmentDictionaryVerification(string postString,string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;
        Packet_GET_EQUIP_BOOK postPacket = UtilFunc.JsonDeserialize<Packet_GET_EQUIP_BOOK>(postString);
        Result_GET_EQUIP_BOOK packet = ParseRecievePacket<Result_GET_EQUIP_BOOK>(postPacket, responseString);
        // ERROR is not checked here; a null equip_books list skips straight to the event.
        if(packet.equip_books != null)
        {
            // The book is cleared and saved only for a non-empty list, so an empty list keeps the
            // existing entries, while a non-empty list replaces them all.
            if(packet.equip_books.Count > 0)
            {
                EquipmentDictionaryManager.instance.ClearDictionary();
            }

            foreach(EquipBook info in packet.equip_books)
            {
                EquipmentDictionaryManager.instance.AddEquipmentDataID(info.equip_code, info.book_idx);
            }

            if(packet.equip_books.Count > 0)
            {
                EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
            }
        }
        // The update event fires in every case, including a null or empty list.
        EventGenerator.instance.UpdateEquipmentDictionraty();
    }

    public void OnScoreLoaded(string responseString)
    {

    }

    /// <summary>
    /// On success the pending resend for this command is dropped, then the kid-age confirmation
    /// event is raised; the adult handler below does the same with ConfirmAdultAge.
    /// </summary>
    private void OnKidLogShopBirthDay(string postString,string responseString){
        Packet_LOG_SHOP_BIRTHDAY postPacket = UtilFunc.JsonDeserialize<Packet_LOG_SHOP_BIRTHDAY>(postString);
        Result_LOG_SHOP_BIRTHDAY packet = ParseRecievePacket<Result_LOG_SHOP_BIRTHDAY>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS ) 
        {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);          
            return;
        }
        NetworkManager.instance.RemovePacketResend(postPacket.CMD);
        EventGenerator.instance.UpdateGameAgreement(GameAgreementEvent.ConfirmKidAge);
    }
    
    private void OnAdultLogShopBirthDay(string postString,string responseString){
        Packet_LOG_SHOP_BIRTHDAY postPacket = UtilFunc.JsonDeserialize<Packet_LOG_SHOP_BIRTHDAY>(postString);
        Result_LOG_SHOP_BIRTHDAY packet = ParseRecievePacket<Result_LOG_SHOP_BIRTHDAY>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS ) 
        {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);            
            return;
        }
        NetworkManager.instance.RemovePacketResend(postPacket.CMD);
        EventGenerator.instance.UpdateGameAgreement(GameAgreementEvent.ConfirmAdultAge);
    }

    /// <summary>
    /// Only reports errors; a successful terms response changes no local state.
    /// </summary>
    private void OnTermsConditions(string postString, string responseString) {
        Packet_TERMS_CONDITIONS postPacket = UtilFunc.JsonDeserialize<Packet_TERMS_CONDITIONS>(postString);
        Result_TERMS_CONDITIONS packet = ParseRecievePacket<Result_TERMS_CONDITIONS>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(packet.CMD, packet);
            return;
        }
    }

    /// <summary>
    /// Stores promotion dates, title and type. Errors return without any alarm.
    /// </summary>
    private void OnPromotionInfo(string postString, string responseString) 
    {
        Packet_GET_PROMOTION postPacket = UtilFunc.JsonDeserialize<Packet_GET_PROMOTION>(postString);
        Result_GET_PROMOTION packet = ParseRecievePacket<Result_GET_PROMOTION>(postPacket, responseString);
        if(packet.ERROR != ErrorCodes.SUCCESS) {
            return;
        }

        // An idx of 0 or less resets both dates to DateTime.MinValue and returns, leaving title
        // and promotionType as they were.
        if(packet.idx <= 0) {
            PromotionManager.instance.startDate = DateTime.MinValue;
            PromotionManager.instance.endedDate = DateTime.MinValue;
            return;
        }

        // Each date changes only when its string is non-empty and DateTime.TryParse accepts it;
        // otherwise the earlier value stays.
        if(string.IsNullOrEmpty(packet.start_date) == false) {
            DateTime startDate = DateTime.MinValue;
            if (DateTime.TryParse(packet.start_date, out startDate)) {
                PromotionManager.instance.startDate = startDate;
            }
        }

        if(string.IsNullOrEmpty(packet.end_date) == false) {
            DateTime endDate = DateTime.MinValue;
            if (DateTime.TryParse(packet.end_date, out endDate)) {            
                PromotionManager.instance.endedDate = endDate;
            }
        }
        
        // event_title is first read as a hex code. A code that passes IsValidValue is looked up in
        // the string table; a failing code, or a conversion exception, keeps the raw text as the
        // title.
        if(Global.IsValidValue(packet.event_title)) {
            try {
                int code = DataFunc.ConvertHexU32(packet.event_title);                
                if(Global.IsValidValue(code)) {
                    PromotionManager.instance.title = StringTableManager.GetStringAtValue(code);
                }
                else {
                    PromotionManager.instance.title = packet.event_title;
                }                            
            }
            catch(Exception) {
                PromotionManager.instance.title = packet.event_title;
            }
        }   
        
        try {
            PromotionManager.instance.promotionType = (PromotionType)packet.event_type;
        }
        catch(Exception) {
            PromotionManager.instance.promotionType = PromotionType.None;
        }        
    }

    /// <summary>
    /// Builds a query URL from the server, language, user id, token and OS values, then opens it.
    /// Only LordLevel and DungeonClear build a URL.
    /// </summary>
    public void ShowWebViewForPromotion(PromotionType type, bool fromPlate = false) {
        string urlString = string.Empty;

        string npsnString = NetworkManager.instance.npaUserId;
        string serverString = GameConfig.instance.GetShortServerName();
        string systemType = GameConfig.instance.GetShortSystemType();
        string tokenString = NetworkManager.instance.npaUserToken;

        // LordLevel uses the account locale in lower case and adds the lord level; DungeonClear
        // below uses the game's short language and no level.
        if(type == PromotionType.LordLevel) {
            int lordLevel = LordUserManager.instance.lordData.lordLevel;
            string langString = NPAccount.Instance.getLocale().ToString().ToLower();

            string urlFormat = "https://promo.example/fantasywar";            
            urlString = string.Format("{0}?server={1}&lang={2}&level={3}&npsn={4}&token={5}&os={6}", urlFormat, serverString, langString, lordLevel, npsnString, tokenString, systemType);
        }
        else if(type == PromotionType.DungeonClear) {
            string langString = GameConfig.instance.GetShortLanguage();            

            string urlFormat = "https://promo.example/fwar";
            urlString = string.Format("{0}?server={1}&lang={2}&npsn={3}&token={4}&os={5}", urlFormat, serverString, langString, npsnString, tokenString, systemType);
        }

        // The page opens only when Global.IsValidValue accepts the built URL; any other promotion
        // type leaves urlString as string.Empty.
        if(Global.IsValidValue(urlString)) {
            NPAccount.Instance.ShowWeb(StringTableManager.GetString(UIText.SocialInviteFriendTitle), urlString);
        }        
    }

    /// <summary>
    /// HTTP callback for the lord-level promotion check. A null or unsuccessful response returns
    /// silently.
    /// </summary>
    private void OnResponseLordLevelPromotion(HTTPRequest originalRequest, HTTPResponse response) {
        try {
            if (response == null) {
                return;
            }
    
            if (response.IsSuccess == false) {
                return;
            }
    
            JSONNode node = JSON.Parse(response.DataAsText);
            // The promotion_yn flag is compared in lower case, so "Y" or "y" opens the page; any
            // other value shows ERROR_OUT_OF_SERVICE.
            if(node["promotion_yn"].Value.ToLower().Equals("y") == false) {
                // 열리지 않음.
                AlarmManager.instance.AlarmClientMessage(ErrorCodes.ERROR_OUT_OF_SERVICE);
                return;
            }

            // 열림.
            ShowWebViewForPromotion(PromotionType.LordLevel);
        }
        catch(Exception) {

        }
    }

    /// <summary>
    /// Same check for the dungeon-clear promotion. Any exception from parsing or opening the page
    /// is caught and dropped, so the user sees nothing.
    /// </summary>
    private void OnResponseDungeonClearPromotion(HTTPRequest originalRequest, HTTPResponse response) {
        try {
            if (response == null) {
                return;
            }
    
            if (response.IsSuccess == false) {
                return;
            }
    
            JSONNode node = JSON.Parse(response.DataAsText);
            if(node["promotion_yn"].Value.ToLower().Equals("y") == false) {
                // 열리지 않음.
                AlarmManager.instance.AlarmClientMessage(ErrorCodes.ERROR_OUT_OF_SERVICE);
                return;
            }

            // 열림.
            ShowWebViewForPromotion(PromotionType.DungeonClear);
        }
        catch(Exception) {

        }
    }
}
