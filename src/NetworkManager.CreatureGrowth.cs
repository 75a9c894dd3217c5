/*
 * Handles server replies for the infinity dungeon rank, creature skill, rebirth, potential and
 * experience growth, and equipment grade-up. Each handler deserializes the request it sent and the
 * server's reply, and returns early when the reply's ERROR differs from ErrorCodes.Error, usually
 * after raising a server alarm. Otherwise it applies the result to the client managers and raises
 * EventGenerator events so the screens refresh. ItemTransfromResultContainer holds shared result
 * objects: the potential refine and restore handlers fill creatureUpgradeResult, and the later
 * rollback and select handlers read it, so a refine must be handled before its select or rollback.
 * Gold and mana stone spending is found by subtracting the server's totals from the local totals
 * before the local values are overwritten.
 */
using System.Collections.Generic;
using NxJSON;
using IXMERO.Tracking;

/// <summary>
/// Process Network Data Received Event
/// </summary>
public partial class NetworkManager
{
	/*** 미궁 나의 순위 번호 요청 ***/
	/// <summary>
	/// Infinity Dungeon My Ranking
	/// </summary>
	/// <param name="postString">요청 Json Data</param>
	/// <param name="responseString">Response Json Data</param>
	private void OnInfinityDungeonMyRanking(string postString, string responseString)
	{
		// The request is parsed again so ParseRecievePacket can pair the reply with the request it
		// answers.
		Packet_INFINITY_GET_MY_RANK postPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_GET_MY_RANK>(postString);
		Result_INFINITY_GET_MY_RANK resultPacket = ParseRecievePacket<Result_INFINITY_GET_MY_RANK>( postPacket, responseString);

		//처리실패 이유는 아래에서 확인가능하므로, 아래에서 예외 처리를 할 필요는 없다.( Dic_ErrMsg )
		if (resultPacket.ERROR != ErrorCodes.Error)
		{
			// Any reply whose ERROR is not ErrorCodes.Error goes to the alarm manager, and nothing
			// else is updated, so the stored rank keeps its old value.
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}

		// A rank the server marks as invalid is stored as -1, so readers of infinityMyRank can
		// tell that no rank exists.
		if (Global.IsInvalidValue(resultPacket.rank))
		{
			DungeonInfinityManager.instance.infinityMyRank = -1;
		}
		else
		{
            // The server's rank is shifted up by one before it is stored, so a server rank of 0 is
            // kept as 1 and a rank of 4 is kept as 5.
            DungeonInfinityManager.instance.infinityMyRank = resultPacket.rank + 1;
		}

		// Listeners are told only after infinityMyRank is set, so they read the new value.
		EventGenerator.instance.UpdateInfinityDungeonEvent(InfinityDungeonEvent.ReceiveMyRank, true);
	}
    #region CreatureInventory
    /// <summary>
    /// Applies a creature skill level-up reply: it refreshes the creature and its gene data,
    /// updates the token item spent on the upgrade and reports how many tokens were used, then
    /// raises the creature and item inventory events.
    /// </summary>
    private void OnSkillLevelupCreature(string postString, string responseString)
    {
        Packet_SKILL_LEVELUP_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_SKILL_LEVELUP_CREATURE>(postString);
        Result_SKILL_LEVELUP_CREATURE resultPacket = ParseRecievePacket<Result_SKILL_LEVELUP_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
            return;
        }

        //크리쳐 정보를 받아서 클라이언트 상태를 갱신한다.
        InventoryCreatureManager.instance.UpdateItem(resultPacket.creature.crs_idx, resultPacket.creature);
        // The creature is fetched after UpdateItem, so GetCreatureId below reads the updated
        // entry.
        InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(resultPacket.creature.crs_idx);

        // Gene data is updated with the reply's gene_info and tagged with the "hero" and
        // "upgrade_hero_skill" labels and the creature id.
        GeneDataManager.instance.UpdateGene(resultPacket.gene_info, "hero", "upgrade_hero_skill", creature.GetCreatureId());

		// -1 marks "no token item in the reply", and the item inventory event below is skipped in
		// that case.
		int tataResID = -1;
		InventoryItemData tokenItemData = null;
		// The token count is read before the server's item info is applied, so the difference
		// after the update is the number spent; for example 12 before and 9 after gives 3.
		var stopTokenCount = InventoryItemManager.instance.GetItemCount(ItemFunctionType.PerpectGene);
        // Token handling runs only when the reply has item_info with a valid item_idx, so a skill
        // level-up that spent no token changes no item.
        if ((resultPacket.item_info != null) && (Global.IsValidValue(resultPacket.item_info.item_idx)))
        {
			// item_code arrives as a hex string and is converted to the numeric resource id used
			// by the item inventory event.
			tataResID = DataFunc.ConvertHexU32(resultPacket.item_info.item_code);
            // The item entry that UpdateItem returns is kept, so the event below can send the
            // updated item or, when the return is null, treat the item as removed.
            tokenItemData = InventoryItemManager.instance.UpdateItem(resultPacket.item_info);
			var currentTokenCount = InventoryItemManager.instance.GetItemCount(ItemFunctionType.PerpectGene);
			var useSPCount = stopTokenCount - currentTokenCount;
			// The sink event records the amount spent, the amount left, the action and the
			// creature it was spent on.
			new IXMERO.Tracking.EconomySinkEvent("tokens_skill",
				useSPCount, currentTokenCount, "upgrade_hero_skill", "hero", creature.GetCreatureId()).Send();
        }

		// The creature event is raised before the item event, so creature listeners refresh first.
		EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.SkillLevel, resultPacket.creature.crs_idx);
        if (Global.IsValidValue(tataResID))
        {
            // A null entry from UpdateItem is reported as RemoveItem; otherwise the updated entry
            // is sent with UpdateItem.
            if (tokenItemData == null)
            {
                EventGenerator.instance.UpdateItemInventory(ItemInventoryEventType.RemoveItem, tataResID, null);
            }
            else
            {
                EventGenerator.instance.UpdateItemInventory(ItemInventoryEventType.UpdateItem, tataResID, tokenItemData);
            }
        }
    }

    /// <summary>
    /// 크리쳐 환생 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    private void OnRebirthCreature(string postString, string responseString)
    {
        //포스트 데이터 추출하기!
        Packet_REBIRTH_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_REBIRTH_CREATURE>(postString);
        // On success, the shared rebirth result is filled with the creature before and after, the
        // gold spent and the material monsters. Lord data and the creature are then refreshed,
        // materials are removed, achievements are announced, and skill openings are checked.
        Result_REBIRTH_CREATURE resultPacket = ParseRecievePacket<Result_REBIRTH_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);

            return;
        }

        //환생 이전 결과 데이터 준비
        CreatureRebirthResult rebirthResult = ItemTransfromResultContainer.instance.creatureRebirthResult;
        // The shared result object is reused, so only the result type is set here and the Set and
        // Add calls below fill the rest.
        rebirthResult.resultType = ResultType.Good;


		// The creature is looked up before the new data is applied, so SetPostBaseCreature
		// captures it as it was before rebirth.
		InventoryCreatureData postCreatureData = InventoryCreatureManager.instance.GetItem(resultPacket.rebirth_creature.crs_idx);
		rebirthResult.SetPostBaseCreature(postCreatureData);

        // Gold spent is the local total minus the server's new total, computed before
        // UpdateServerData overwrites the local gold; for example 5000 local and 3500 from the
        // server gives 1500.
        rebirthResult.costGold = LordUserManager.instance.lordUser.gold - resultPacket.lord_info.gold;

        /*****************************************************
		 * 주인 데이터 셋팅하기( 업데이트 플래그 얻어오기 )
		 * 게임 골드도 소모되지 않고 지인이 소유한
		 * 마나석이 마나석만!!!! 바뀐다는 보장이 없기 때문에
		 * 서버가 보내준 현재 상태로 갱신해줌.
		 ******************************************************/
        LordFlag flag = LordUserManager.instance.UpdateServerData(resultPacket.lord_info);
		// The cost is logged as a negative amount, so the 1500 above is recorded as -1500.
		GameStatistics.instance.Gold("hero",
			-rebirthResult.costGold, "rebirth", postCreatureData.GetCreatureId());

        //크리쳐 환생 처리
        /*****************************************************
		 * 크리쳐 인벤토리 정보 업데이트
		 * *** 정보 업데이트 해줄 때 정해진 순서대로 해줘야 한다!!! ***
		 * 1. 크리쳐 정보를 먼저 갱신	
		 * (크리쳐 인벤토리 매니저의 UpdateItem( ) 메소드 사용)
		 * 2. 그 후 재료로 쓰는 몬스터를 IDX 로 판단하여 몬스터 인벤토리에서 제거
		 ******************************************************/
        //새로운 크리쳐 정보를 추가해줌
		InventoryCreatureManager.instance.UpdateItem(resultPacket.rebirth_creature.crs_idx, resultPacket.rebirth_creature);

		// Called after UpdateItem, so the result records the creature as it stands once the
		// server's rebirth data is applied.
		rebirthResult.SetCurrentBaseCreature(postCreatureData);

		// The attack team rebuilds the member for this creature, so the team uses the reborn
		// creature's data.
		AttackTeamManager.instance.ReCreateMember(resultPacket.rebirth_creature.crs_idx);

		/*************************
         * 재료로 사용된 몬스터가 있으면
         * 몬스터 인벤토리에서 해당 몬스터를 삭제해줘야 된다.!
         * 재료 몬스터를 인벤토리에서 제거해줌
         ********************/
        List<InventoryMonsterData> consumeItems = new List<InventoryMonsterData>();

        // When the reply lists no materials, no monster is removed and no removal is logged.
        if (resultPacket.stuff_idx != null)
        {
            for (int i = 0; i < resultPacket.stuff_idx.Length; i++)
            {
                // Each listed monster is removed from the monster inventory and also recorded as a
                // material in the result and in the statistics list.
                long _idx = resultPacket.stuff_idx[i];
                var consumeItem = InventoryMonsterManager.instance.RemoveItem(_idx);
                rebirthResult.AddMaterialCreature(consumeItem);
                consumeItems.Add(consumeItem);
            }

			GameStatistics.instance.RemoveMonster("hero", consumeItems);
        }

        //영구도전과제 알림 처리
        bool isExistAchieve = false;
        // Only entries flagged permanent_achieve are queued, and each code is converted from hex
        // before the achievement lookup.
        if (resultPacket.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve permanentAchieve in resultPacket.permanent_achieve_arr)
            {
                if (permanentAchieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));

                    isExistAchieve = true;
                }
            }
        }

        // Queued notices are shown with a single Notify, and only when at least one was queued.
        if (isExistAchieve)
        {
            SystemNotificationManager.instance.Notify();
        }

        // Lord, creature and monster events are raised after every update above, so each listener
        // sees the final state.
        EventGenerator.instance.UpdateLordInfo(flag, LordFlagParameter.None);
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.Rebirth, postCreatureData.instanceId);
        EventGenerator.instance.UpdateMonsterInventory(MonsterInventoryEventType.CreatureRebirth);
        // The rebirth max alarm is raised only when the creature's grade after the update is 5.
        if (postCreatureData.grade == 5)
        {
            EventGenerator.instance.UpdateRebirthMaxAlram(postCreatureData.dataId);
        }

		// Grade and level before rebirth come from the result object, and the values after come
		// from the creature, so skills that open between the two states can be reported.
		GameRule.NotifyOpenSkill(postCreatureData.instanceId,
            rebirthResult.pastGrade, rebirthResult.pastLevel,
			postCreatureData.grade, postCreatureData.level);
    }

    /// <summary>
    /// 크리쳐 잠재력 재련 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    static void OnPotentialRenovate(string postString, string responseString)
    {
        //포스트 데이터를 추출함
        Packet_GRADEUP_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_GRADEUP_CREATURE>(postString);
        // Applies a single potential refine: it records the mana stone spent, refreshes lord data,
        // and fills creatureUpgradeResult with the old potential, the new potential and combat
        // power before and after. The creature's own potential is not changed here; the select and
        // rollback handlers apply the choice.
        Result_GRADEUP_CREATURE resultPacket = ParseRecievePacket<Result_GRADEUP_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            // A failure also raises PotentialFailUpgrade with -1, so the refine screen can leave
            // its waiting state.
            EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialFailUpgrade, -1);
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
            return;
        }

        //잠재력 업그레이드 결과 데이터 준비
        CreatureUpgradeResult upgradeResult = ItemTransfromResultContainer.instance.creatureUpgradeResult;
        // The shared result is cleared first, so lists such as afterCombatPower start empty and
        // hold only this refine.
        upgradeResult.Clear();

        /*****************************************************
		 * 게임 데이터 셋팅하기(Current)
		 * 크리쳐의 DynamicData 가 갱신되지 않았기 때문에
		 * 데이터 갱신 전에 기준이 되는 크리쳐 정보를 세팅 해줌
		 *****************************************************/
        InventoryCreatureData upgradePostBaseCreature = InventoryCreatureManager.instance.GetItem(postPacket.origin_idx);

		// A negative manastone in the reply skips the log. Otherwise the change is the server's
		// value minus the local one, taken before UpdateServerData overwrites it; 300 local and
		// 250 from the server logs -50.
		if (resultPacket.lord_info.manastone >= 0)
		{
			GameStatistics.instance.Manastone("hero",
			                                  resultPacket.lord_info.manastone - LordUserManager.instance.lordUser.manaStone, "modify_trait", upgradePostBaseCreature.GetCreatureId());
		}
		/*****************************************************
		 * 주인 데이터 셋팅하기( 업데이트 플래그 얻어오기 )
		 * 게임 골드도 소모되지 않고 지인이 소유한
		 * 마나석이 마나석만!!!! 바뀐다는 보장이 없기 때문에
		 * 서버가 보내준 현재 상태로 갱신해줌.
		 ******************************************************/
        LordFlag flag = LordUserManager.instance.UpdateServerData(resultPacket.lord_info);
        // UpdateServerData returns flags naming the lord fields that changed, and these are passed
        // on so listeners can tell what to refresh.
        EventGenerator.instance.UpdateLordInfo(flag, LordFlagParameter.None);

        //잠재력 데이터 업그레이드 처리
        //after 용이 아닌 before 용 포텐셜 데이터를 세팅해줌!
        int potentialIndex = resultPacket.potential_info.pt_no - 1;

        // pt_no counts slots from 1 while the potentials array counts from 0, so slot 1 maps to
        // index 0. The old potential is deep-copied so the result keeps its own copy of the before
        // state.
        PotentialData oldPotential = new PotentialData();
        oldPotential.DeepCopy(upgradePostBaseCreature.potentials[potentialIndex]);
        upgradeResult.SetBeforeBaseCreature(upgradePostBaseCreature, oldPotential);

        // Combat power is measured on the creature before any change, so this value is the
        // "before" figure shown in the result.
        int oldItemIndCombatPower = GameRule.GetCombatPower(upgradePostBaseCreature);
		int oldPotentialCombatPower = GameRule.GetCombatPowerOfPotential(oldPotential);

        upgradeResult.beforeCombatPower = oldItemIndCombatPower;
        
        PotentialData newPotential = new PotentialData();
        newPotential.CopyPotential(resultPacket.potential_info);
        upgradeResult.SetAfterBaseCreature(newPotential);

        int newPotentialCombatPower = GameRule.GetCombatPowerOfPotential(newPotential);
        // The new total takes the creature's power, removes the old potential's share and adds the
        // new one's; 1000 total, 120 for the old potential and 180 for the new gives 1060.
        int totalCombatPower = (oldItemIndCombatPower - oldPotentialCombatPower) + newPotentialCombatPower;
        upgradeResult.afterCombatPower.Add(totalCombatPower);

        // A single refine adds exactly one after-potential to the cleared result, so index 0 is
        // that result, and its grade is cast to PotentialGrade.
        upgradeResult.resultType = (PotentialGrade)upgradeResult.afterPotentials[0].grade;

        var isExistAchieve = false;
        // A daily achievement is queued in addition to any permanent ones, and one Notify below
        // shows them all.
        if (resultPacket.daily_achieve)
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));

            isExistAchieve = true;
        }

        if (resultPacket.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve permanentAchieve in resultPacket.permanent_achieve_arr)
            {
                if (permanentAchieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));

                    isExistAchieve = true;
                }
            }
        }

        if (isExistAchieve)
        {
            SystemNotificationManager.instance.Notify();
        }

        // The event carries the creature's origin_idx, so listeners refresh that creature.
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialUpgrade, postPacket.origin_idx);
    }

    /// <summary>
    /// 크리쳐 잠재력 10회 재련 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    static void OnPotential10Renovate(string postString, string responseString)
    {
        //포스트 데이터를 추출함
        Packet_GRADEUP_MULTI_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_GRADEUP_MULTI_CREATURE>(postString);
        // Builds the results of a ten-time potential refine: ten candidate potentials, each with
        // its combat power, so the player can later select one or roll back. The reply's multi id
        // is stored for that later request.
        Result_GRADEUP_MULTI_CREATURE resultPacket = ParseRecievePacket<Result_GRADEUP_MULTI_CREATURE>(postPacket, responseString);

		if (resultPacket.ERROR != ErrorCodes.Error)
        {
            EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialFailUpgrade, -1);
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);

            return;
        }

        //진화가 서버에서 불가할 경우
        if (!resultPacket.potential_info.is_update)
        {
            // When the server reports is_update as false, the failure event is raised and the
            // result, lord data and achievements are left untouched.
            EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialFailUpgrade, -1);
            return;
        }

        //잠재력 업그레이드 결과 데이터 준비
        CreatureUpgradeResult upgradeResult = ItemTransfromResultContainer.instance.creatureUpgradeResult;

        /*****************************************************
		 * 게임 데이터 셋팅하기(Current)
		 * 크리쳐의 DynamicData 가 갱신되지 않았기 때문에
		 * 데이터 갱신 전에 기준이 되는 크리쳐 정보를 세팅 해줌
		 *****************************************************/
        InventoryCreatureData upgradePostBaseCreature = InventoryCreatureManager.instance.GetItem(postPacket.origin_idx);

        //잠재력 데이터 업그레이드 처리
        //after 용이 아닌 before 용 포텐셜 데이터를 세팅해줌!
        int potentialIndex = resultPacket.potential_info.pt_no - 1;

		// Cleared only after both failure checks pass, so a failed reply leaves the previous
		// result in place.
		upgradeResult.Clear();

		/*****************************************************
		 * 재련 이전 결과 데이터 준비
		 * 단순히 결과 창에서만 보이기 위한 것이기 때문에,
		 * 해당 정보를 갱신하기 전에 해야 한다.
		 *****************************************************/
		upgradeResult.potentialMulitiID = resultPacket.potential_info.idx;
		// Mana stone spending is logged from the difference before UpdateServerData replaces the
		// local value, in the same way as the single refine.
		if (resultPacket.lord_info.manastone >= 0)
		{
			GameStatistics.instance.Manastone("hero",
			                                  resultPacket.lord_info.manastone - LordUserManager.instance.lordUser.manaStone,
			                                  "modify_trait",
			                                  upgradePostBaseCreature.GetCreatureId());
		}
		LordFlag flag = LordUserManager.instance.UpdateServerData(resultPacket.lord_info);
		EventGenerator.instance.UpdateLordInfo(flag, LordFlagParameter.None);

        // As in the single refine, the "before" potential is a deep copy of slot pt_no - 1 from
        // the creature.
        PotentialData oldPotential = new PotentialData();
        oldPotential.DeepCopy(upgradePostBaseCreature.potentials[potentialIndex]);
        upgradeResult.SetBeforeBaseCreature(upgradePostBaseCreature, oldPotential);

		int oldItemIndCombatPower = GameRule.GetCombatPower(upgradePostBaseCreature);
		int oldPotentialCombatPower = GameRule.GetCombatPowerOfPotential(oldPotential);

		upgradeResult.beforeCombatPower = oldItemIndCombatPower;

        PotentialData newPotential = new PotentialData();
		// Each of the ten results in potential_info is copied by index into newPotential and
		// passed to the result, and one combat power total per candidate is added, so
		// afterCombatPower ends with ten entries.
		for(int i=0; i<10; ++i)
		{ 
			newPotential.CopyPotential(resultPacket.potential_info, i);
            upgradeResult.SetAfterBaseCreature(newPotential);

			int newPotentialCombatPower = GameRule.GetCombatPowerOfPotential(newPotential);
			// Same formula as the single refine: creature power minus the old potential's share
			// plus this candidate's share.
			int totalCombatPower = (oldItemIndCombatPower - oldPotentialCombatPower) + newPotentialCombatPower;
			upgradeResult.afterCombatPower.Add(totalCombatPower);
		}

        // The result type shown is the grade of the candidate at the index that
        // GetHigherPowerIndex returns.
        int highIndex = upgradeResult.GetHigherPowerIndex();
        upgradeResult.resultType = (PotentialGrade)upgradeResult.afterPotentials[highIndex].grade;


        var isExistAchieve = false;
        if (resultPacket.daily_achieve)
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));

            isExistAchieve = true;
        }

        if (resultPacket.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve permanentAchieve in resultPacket.permanent_achieve_arr)
            {
                if (permanentAchieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));

                    isExistAchieve = true;
                }
            }
        }

        if (isExistAchieve)
        {
            SystemNotificationManager.instance.Notify();
        }

        // Listeners refresh the creature named in the request; the creature's potential itself is
        // changed only by the later select or rollback.
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialUpgrade, postPacket.origin_idx);
    }

    /// <summary>
    /// 크리쳐 잠재력 특성 해금 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    static void OnUnlockPotential(string postString, string responseString)
    {
        //포스트 데이터를 추출함
        Packet_UNLOCK_POTENTIAL postPacket = UtilFunc.JsonDeserialize<Packet_UNLOCK_POTENTIAL>(postString);
        // Applies a potential slot unlock: it logs and stores the mana stone left when the reply
        // gives one, then replaces the creature's potential with the server's.
        Result_UNLOCK_POTENTIAL resultPacket = ParseRecievePacket<Result_UNLOCK_POTENTIAL>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
            return;
        }

        InventoryCreatureData potentialItem = InventoryCreatureManager.instance.GetItem(postPacket.origin_idx);
        // A negative left_manastone leaves the local mana stone and its event untouched; otherwise
        // the difference is logged before the local value is replaced.
        if (resultPacket.left_manastone >= 0)
        {
            GameStatistics.instance.Manastone("hero",
                                      resultPacket.left_manastone - LordUserManager.instance.lordUser.manaStone,
                                      "purchase_trait_slot",
                                      potentialItem.GetCreatureId());

            LordUserManager.instance.lordUser.manaStone = resultPacket.left_manastone;
            // Only the mana stone flag is raised, because only that lord field was changed here.
            EventGenerator.instance.UpdateLordInfo(LordFlag.ManaStone, LordFlagParameter.None);
        }

        // The creature's potential is updated from the server's copy before the event, so
        // listeners read the unlocked slot.
        potentialItem.UpdatePotential(resultPacket.potential);

        // The event carries the potential's idx, not the creature's instance id.
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.UnlockPotential, resultPacket.potential.idx);
    }

    /// <summary>
    /// 크리쳐 잠재력 특성 확장 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    static void OnUpgradePotentialSlot(string postString, string responseString)
    {
        //포스트 데이터를 추출함
        Packet_UPGRADE_POTENTIAL_SLOT postPacket = UtilFunc.JsonDeserialize<Packet_UPGRADE_POTENTIAL_SLOT>(postString);
        // Applies a potential slot upgrade. Mana stone and potential are updated the same way as
        // in the unlock, and when the new slot level is 1 a message naming the slot, the creature
        // and the phase is shown.
        Result_UPGRADE_POTENTIAL_SLOT resultPacket = ParseRecievePacket<Result_UPGRADE_POTENTIAL_SLOT>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
            return;
        }

		InventoryCreatureData potentialItem = InventoryCreatureManager.instance.GetItem(postPacket.origin_idx);

        if (resultPacket.left_manastone >= 0)
        {
            GameStatistics.instance.Manastone("hero",
                                      resultPacket.left_manastone - LordUserManager.instance.lordUser.manaStone,
                                      "upgrade_trait_slot",
											  potentialItem.GetCreatureId());

            LordUserManager.instance.lordUser.manaStone = resultPacket.left_manastone;
            EventGenerator.instance.UpdateLordInfo(LordFlag.ManaStone, LordFlagParameter.None);
        }

        potentialItem.UpdatePotential(resultPacket.potential);

        // The event is raised before the level check, so the inventory refreshes even when no
        // message follows.
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.UpgradePotentialSlot, potentialItem.instanceId);

        // For slot levels above 1 the method ends here, and no message is shown.
        if (resultPacket.potential.pt_level > 1)
		{
			return;
		}

		// Slot numbers outside 1 to 5 reach the default case and leave this empty.
		string typeMessage = string.Empty;

		switch ( resultPacket.potential.pt_no ) // 특성 번호
		{
			case 1:
				// Each case formats its slot's string with the creature name as argument 0 and
				// pt_phase as argument 1.
				typeMessage = string.Format( StringTableManager.GetString( ClientMessage.SuccessUpgradePotentialSlot1 ), potentialItem.name, resultPacket.potential.pt_phase ); // 특성1
				break;

			case 2:
				typeMessage = string.Format( StringTableManager.GetString( ClientMessage.SuccessUpgradePotentialSlot2 ), potentialItem.name, resultPacket.potential.pt_phase ); // 특성2
				break;

			case 3:
				typeMessage = string.Format( StringTableManager.GetString( ClientMessage.SuccessUpgradePotentialSlot3 ), potentialItem.name, resultPacket.potential.pt_phase ); // 특성3
				break;

			case 4:
				typeMessage = string.Format( StringTableManager.GetString( ClientMessage.SuccessUpgradePotentialSlot4 ), potentialItem.name, resultPacket.potential.pt_phase ); // 특성4
				break;

			case 5:
				typeMessage = string.Format( StringTableManager.GetString( ClientMessage.SuccessUpgradePotentialSlot5 ), potentialItem.name, resultPacket.potential.pt_phase ); // 특성5
				break;

			default:
				break;
		}

		// At phase 3 or higher the max-upgrade line is added after a line break; for a slot number
		// outside 1 to 5 the message is then only the line break and that line.
		if (resultPacket.potential.pt_phase >= 3)
		{
			typeMessage += "\n"; // 줄 바꿈
			typeMessage += StringTableManager.GetString( ClientMessage.SuccessMaxUpgradePotentialSlot );
		}

		// The message is shown even when it is empty.
		AlarmManager.instance.AlarmClientMessage(typeMessage);
    }

    /// <summary>
    /// 크리쳐 잠재력 재련 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    void OnRollbackGradeUpCreature(string postString, string responseString)
    {
        // Handles a rollback after a refine: the creature takes the potential the server returns,
        // and the before and after potentials held in creatureUpgradeResult are logged.
        Packet_ROLLBACK_GRADEUP_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_ROLLBACK_GRADEUP_CREATURE>(postString);
        Result_ROLLBACK_GRADEUP_CREATURE resultPacket = ParseRecievePacket<Result_ROLLBACK_GRADEUP_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialFailUpgrade, -1);
            // The reply is cast to ResultPacket for the alarm call.
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, (ResultPacket)resultPacket);
            return;
        }

        InventoryCreatureData inventoryCreatureData = InventoryCreatureManager.instance.GetItem(postPacket.crs_idx);
        // The potential from the reply replaces the creature's data before the event is raised.
        inventoryCreatureData.UpdatePotential(resultPacket.potential);

        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialUpgradeRollback, -1);

        // The before and after potentials were stored by the refine handler, so they still
        // describe the refine being rolled back.
        var result = ItemTransfromResultContainer.instance.creatureUpgradeResult;
        GameStatistics.instance.CreatureUpgrade(inventoryCreatureData, result.beforePotential, result.afterPotentials);
    }

    /// <summary>
    /// 크리쳐 잠재력 재련 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    void OnSelectPotentailGradeUpCreature(string postString, string responseString)
    {
        // Handles selecting a single refine result: the creature takes the potential the server
        // confirms, then the same before and after data from creatureUpgradeResult is logged.
        Packet_SELECT_GRADEUP_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_SELECT_GRADEUP_CREATURE>(postString);
        Result_SELECT_GRADEUP_CREATURE resultPacket = ParseRecievePacket<Result_SELECT_GRADEUP_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialFailUpgrade, -1);
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, (ResultPacket)resultPacket);
            return;
        }

        InventoryCreatureData inventoryCreatureData = InventoryCreatureManager.instance.GetItem(postPacket.crs_idx);
        inventoryCreatureData.UpdatePotential(resultPacket.potential_info);

        // Unlike the ten-time select, the event is raised here before the statistics are logged.
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialUpgradeSelect, -1);

		var result = ItemTransfromResultContainer.instance.creatureUpgradeResult;
		GameStatistics.instance.CreatureUpgrade(inventoryCreatureData, result.beforePotential,
		                                    result.afterPotentials);
    }

    /// <summary>
    /// 크리쳐 잠재력 재련 처리
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    void OnSelectPotentailGradeUp10Creature(string postString, string responseString)
    {
        // Handles selecting one of the ten refine results: the creature takes the chosen
        // potential, the refine is logged, and listeners are told a selection was made.
        Packet_SELECT_GRADEUP_MULTI_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_SELECT_GRADEUP_MULTI_CREATURE>(postString);
        Result_SELECT_GRADEUP_MULTI_CREATURE resultPacket = ParseRecievePacket<Result_SELECT_GRADEUP_MULTI_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialFailUpgrade, -1);
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, (ResultPacket)resultPacket);
            return;
        }

		//멀티 진화 정보 없으면(&& 시간 초과 에러 아니면)
		if ( Global.IsInvalidValue ( resultPacket.potential_info.idx ))
		{
			// An invalid potential_info idx means no ten-time set is held, so listeners get the
			// rollback event and no potential is changed.
			EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialUpgradeRollback, -1);
			return;
		}


        InventoryCreatureData inventoryCreatureData = InventoryCreatureManager.instance.GetItem(postPacket.crs_idx);
        // The creature's potential is replaced by the selected candidate that the server confirms.
        inventoryCreatureData.UpdatePotential(resultPacket.potential_info);

		var result = ItemTransfromResultContainer.instance.creatureUpgradeResult;
		GameStatistics.instance.CreatureUpgrade(inventoryCreatureData, result.beforePotential,
		                                    result.afterPotentials);
        // Here the event is raised after the statistics, so listeners run once both the update and
        // the log are done.
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.PotentialUpgradeSelect, -1);
    }

    /// <summary>
    /// 10회 재련 결과 리스트 다시 불러오기
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    void OnGetPotentialMultiListForRestore(string postString, string responseString)
    {
        // Rebuilds a pending ten-time refine result from the server, for example when the refine
        // screen reopens. It fills creatureUpgradeResult as the ten-time refine does and reports
        // whether a pending set exists.
        Packet_GET_GRADEUP_MULTI_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_GET_GRADEUP_MULTI_CREATURE>(postString);
        Result_GET_GRADEUP_MULTI_CREATURE resultPacket = ParseRecievePacket<Result_GET_GRADEUP_MULTI_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            // An error is reported as RestoreNonExist as well as through the alarm, so the restore
            // screen always receives an outcome.
            EventGenerator.instance.UpdatePotentialRestore(PotentialRestoreResultType.RestoreNonExist);
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, (ResultPacket)resultPacket);
            return;
        }

        //멀티 진화 정보 없으면(&& 시간 초과 에러 아니면)
        if ((resultPacket.potential_info == null) || (!resultPacket.potential_info.is_update))
        {
            EventGenerator.instance.UpdatePotentialRestore(PotentialRestoreResultType.RestoreNonExist);
            return;
        }
        
        //잠재력 업그레이드 결과 데이터 준비
        CreatureUpgradeResult upgradeResult = ItemTransfromResultContainer.instance.creatureUpgradeResult;
		// Cleared and given the set's id before the candidates are rebuilt, so a later select
		// refers to this restored set.
		upgradeResult.Clear();
		upgradeResult.potentialMulitiID = resultPacket.potential_info.idx;

        //잠재력 데이터 업그레이드 처리
        //after 용이 아닌 before 용 포텐셜 데이터를 세팅해줌!
        int potentialIndex = resultPacket.potential_info.pt_no - 1;

        /*****************************************************
		 * 게임 데이터 셋팅하기(Current)
		 * 크리쳐의 DynamicData 가 갱신되지 않았기 때문에
		 * 데이터 갱신 전에 기준이 되는 크리쳐 정보를 세팅 해줌
		 *****************************************************/
        InventoryCreatureData upgradePostBaseCreature = InventoryCreatureManager.instance.GetItem(resultPacket.potential_info.crs_idx);

        // No lord data or mana stone is touched, because nothing is spent by a restore.
        PotentialData oldPotential = new PotentialData();
        oldPotential.DeepCopy(upgradePostBaseCreature.potentials[potentialIndex]);
        upgradeResult.SetBeforeBaseCreature(upgradePostBaseCreature, oldPotential);

        int oldItemIndCombatPower = GameRule.GetCombatPower(upgradePostBaseCreature);
        int oldPotentialCombatPower = GameRule.GetCombatPowerOfPotential(oldPotential);

        upgradeResult.beforeCombatPower = oldItemIndCombatPower;

        PotentialData newPotential = new PotentialData();
        // Same ten-candidate loop and combat power formula as the ten-time refine.
        for (int i = 0; i < 10; ++i)
        {
            newPotential.CopyPotential(resultPacket.potential_info, i);
            upgradeResult.SetAfterBaseCreature(newPotential);

            int newPotentialCombatPower = GameRule.GetCombatPowerOfPotential(newPotential);
            int totalCombatPower = (oldItemIndCombatPower - oldPotentialCombatPower) + newPotentialCombatPower;
            upgradeResult.afterCombatPower.Add(totalCombatPower);
        }

        int highIndex = upgradeResult.GetHigherPowerIndex();
        upgradeResult.resultType = (PotentialGrade)upgradeResult.afterPotentials[highIndex].grade;
        
        // RestoreExist is raised only after the result container is fully rebuilt.
        EventGenerator.instance.UpdatePotentialRestore(PotentialRestoreResultType.RestoreExist);
    }
    #endregion


    #region EquipmentInventory
    /// <summary>
    /// 몬스터 경험치 부여
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    static void OnSumExpCreature(string postString, string responseString)
    { 
        //포스트 데이터를 추출함
        Packet_SUMEXP_CREATURE postPacket = UtilFunc.JsonDeserialize<Packet_SUMEXP_CREATURE>(postString);
        // Applies an experience synthesis: it computes and logs the gold spent, removes the
        // consumed monsters, sets the result type from s_result, and updates the creature unless
        // s_result is -1. It then raises events and reports any skills opened by the level change.
        Result_SUMEXP_CREATURE resultPacket = ParseRecievePacket<Result_SUMEXP_CREATURE>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
            return;
        }

        // The shared experience result is not cleared here; the Set and Add calls below fill it.
        CreatureEXPResult EXPResult = ItemTransfromResultContainer.instance.creatureEXPResult;

        //EXP 처리에 필요한 Gold 를 계산, 게임 데이터 갱신(계산을 아이템 관련 정보 갱신하기 전에 해야 한다)
        EXPResult.costGold = LordUserManager.instance.lordUser.gold - (resultPacket.left_gold + resultPacket.left_cash_gold);
        LordUserManager.instance.lordUser.gold = resultPacket.left_gold;
        LordUserManager.instance.lordUser.cashGold = resultPacket.left_cash_gold;

		// The creature is read before UpdateItem below, so the log and the "before" state use its
		// pre-synthesis data.
		InventoryCreatureData postCreatureData = InventoryCreatureManager.instance.GetItem(resultPacket.creature.crs_idx);
		GameStatistics.instance.Gold("hero",
		                                  -EXPResult.costGold, "synthesis", postCreatureData.GetCreatureId());

        /*****************************************************
		 * 게임 데이터 셋팅하기(Current)
		 * 크리쳐의 Dynamic 데이터 갱신 전 기준 데이터를 설정!
		 *****************************************************/
        //크리쳐 강화했을 때 일어나는 몬스터 소모를 처리해줌.

        if (postPacket != null)
        {
			List<InventoryMonsterData> removeMonsters = new List<InventoryMonsterData>();

            // Each material id is added to the result even when RemoveItem returns null, but only
            // monsters actually removed go to the statistics list.
            foreach ( long stuffIndex in postPacket.stuff_idx_list)
			{
				EXPResult.AddMaterialCreature(stuffIndex);
				var removedMonsterInvenData = InventoryMonsterManager.instance.RemoveItem(stuffIndex);
				if(removedMonsterInvenData != null)
				{
					removeMonsters.Add(removedMonsterInvenData);
				}
			}

			GameStatistics.instance.RemoveMonster("hero", removeMonsters);
        }

		// Experience gained is the server's new experience minus the creature's experience before
		// the update.
		int totalEarnedExp = resultPacket.creature.experience - postCreatureData.exp;

		//강화에 결과에 따른 처리를 해줌.
		//몬스터의 상태를 변경(레벨 업, 또는 스킬을 해금 해줌)
		EXPResult.SetPostBaseCreature(postCreatureData);

		//강화에 결과에 따른 처리를 해줌.
		switch (resultPacket.s_result)
		{
		// Values 0, 1 and 2 map to Good, Great and Perpect; other values leave the previous result
		// type in place.
		case 0:EXPResult.resultType = ResultType.Good;
			break;
		case 1:EXPResult.resultType = ResultType.Great;
			break;
		case 2:EXPResult.resultType = ResultType.Perpect;
			break;
		}

		//강화 결과에 따른 아이템 저장
		if (resultPacket.s_result != -1)
		{
			// The level-up event gets the old level from the creature and the new level from the
			// reply, read before UpdateItem replaces the data.
			EventGenerator.instance.UpdateCreatureLevelUP(postCreatureData.name, postCreatureData.level, resultPacket.creature.crs_level);
			//다시 재설정함!( 경험치 셋팅 )
			InventoryCreatureManager.instance.UpdateItem(resultPacket.creature.crs_idx, resultPacket.creature);
		}

        // Gold was written directly above, so only the Gold flag is raised.
        EventGenerator.instance.UpdateLordInfo(LordFlag.Gold, LordFlagParameter.None);


        // Set after UpdateItem, so the result's current state reflects the server's creature data.
        EXPResult.SetCurrentBaseCreature(postCreatureData);
        EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.ComposeEXP, postCreatureData.instanceId);
        EventGenerator.instance.UpdateMonsterInventory(MonsterInventoryEventType.CreatureLevelUP);

        //몬스터 스킬 Open!!!
		GameRule.NotifyOpenSkill(postCreatureData.instanceId,
		                         postCreatureData.grade, EXPResult.pastLevel,
		                         postCreatureData.grade, EXPResult.currentLevel);
    }



    /// <summary>
    /// 장비 승급
    /// </summary>
    /// <param name="postString"></param>
    /// <param name="responseString"></param>
    void OnGradeUpEquipment(string postString, string responseString)
    {
        // Applies an equipment grade-up reply: it computes the gold spent, removes the material
        // equipment, and updates the equipment on success. It also applies event coins, announces
        // achievements and raises inventory events.
        Packet_GRADEUP_EQUIPMENT postPacket = UtilFunc.JsonDeserialize<Packet_GRADEUP_EQUIPMENT>(postString);
        Result_GRADEUP_EQUIPMENT resultPacket = ParseRecievePacket<Result_GRADEUP_EQUIPMENT>(postPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.Error)
        {
            // A missing coin event is reported to the coin exchange state instead of as an alarm.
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

        EquipmentGradeUPResult gradeUPResult = ItemTransfromResultContainer.instance.equipmentGradeUPResult;

		// Read before any update, so SetPostBaseEquipment captures the equipment's state before
		// the grade-up.
		InventoryEquipmentData postEquipment = InventoryEquipmentManager.instance.GetItem(postPacket.base_idx);
		gradeUPResult.SetPostBaseEquipment(postEquipment);

        //EXP 처리에 필요한 Gold 를 계산, 게임 데이터 갱신(계산을 아이템 관련 정보 갱신하기 전에 해야 한다)
        LordUser lordUser = LordUserManager.instance.lordUser;

        // Same cost rule as experience synthesis: local gold minus the server's gold plus cash
        // gold left, taken before either is overwritten.
        gradeUPResult.costGold = lordUser.gold - (resultPacket.left_gold + resultPacket.left_cash_gold);
        lordUser.gold = resultPacket.left_gold;
        lordUser.cashGold = resultPacket.left_cash_gold;

        // A stuff_idx of 0 or less means no material equipment was used.
        if (0 < postPacket.stuff_idx)
        {
            gradeUPResult.AddMaterialEquipment(postPacket.stuff_idx);

            //statistics
            var equip = InventoryEquipmentManager.instance.RemoveItem(postPacket.stuff_idx);
            var equipments = new List<InventoryEquipmentData>();
            equipments.Add(equip);
            GameStatistics.instance.RemoveEquipment("equipment", equipments);
        }

        if (resultPacket.is_success)
        {
            gradeUPResult.resultType = ResultType.Good;
			// The enchant counts are read before and after UpdateItem on the same postEquipment
			// object. The deltas are nonzero only if UpdateItem changes that object's fields; for
			// example max 5 to 6 and count 3 to 4 give 1 and 1.
			int originEnchantCount = postEquipment.enchantCount;
			int originMaxEnchantCount = postEquipment.maxEnchantCount;
            InventoryEquipmentManager.instance.UpdateItem(resultPacket.equipment);
			int currentEnchantCount = postEquipment.enchantCount;
			int currentMaxEnchantCount = postEquipment.maxEnchantCount;
			new IXMERO.Tracking.EquipmentProgressionEvent (postEquipment.dataId.ToString (), currentMaxEnchantCount - originMaxEnchantCount, currentMaxEnchantCount, currentEnchantCount - originEnchantCount, currentEnchantCount).Send ();
            InventoryCreatureData postCreature = InventoryCreatureManager.instance.GetItem(resultPacket.equipment.crs_idx);
            // Equipment that is not worn has no creature, so the dynamic data refresh is skipped
            // when the lookup returns null.
            if (postCreature != null)
			{
				postCreature.UpdateDynamicData();
			}
			int combatPower = GameRule.GetCombatPower(postCreature);
        }
        else
        {
            gradeUPResult.resultType = ResultType.Fail;
        }

        // Event coins are set only when the reply includes them, tagged with the "equipment" and
        // "augment_enhance_item_attempt" labels.
        if (resultPacket.event_coin != null)
        {
            lordUser.SetEventCoin(resultPacket.event_coin.ecoin_code, resultPacket.event_coin.ecoin_count,
					"equipment",
					null,
					"augment_enhance_item_attempt"
			                     );
        }
        

        // Set after any UpdateItem, so the result holds the equipment's state after the grade-up,
        // or its unchanged state on failure.
        gradeUPResult.SetCurrentBaseEquipment(postEquipment);

        //영구도전과제 알림 처리
        bool isExistAchieve = false;
        // Daily and permanent achievements are queued the same way as in the creature handlers,
        // and shown with one Notify.
        if (resultPacket.daily_achieve)
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));

            isExistAchieve = true;
        }

        if (resultPacket.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve permanentAchieve in resultPacket.permanent_achieve_arr)
            {
                if (permanentAchieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));

                    isExistAchieve = true;
                }
            }
        }

        if (isExistAchieve)
        {
            SystemNotificationManager.instance.Notify();
        }

        bool isTransbandage = false;
        List<InventoryEquipmentData> materialEquipments = gradeUPResult.materialEquipments;
        for (int i = 0; i < materialEquipments.Count; i++)
        {
            MagicEquipType equipType = (MagicEquipType)materialEquipments[i].data.magicequip;
            if((equipType == MagicEquipType.GoldenAxe) ||
               (equipType == MagicEquipType.AngelShoes2) ||
               (equipType == MagicEquipType.AngelShoes3) ||
               (equipType == MagicEquipType.AngelShoes4) ||
               (equipType == MagicEquipType.AngelShoes5) )
            {
                isTransbandage = true;
            }
        }
        // Gold spent is logged as a negative amount under "enhance_item", and the Gold flag is
        // raised because gold was written directly above.
        GameStatistics.instance.Gold("equipment", -gradeUPResult.costGold, "enhance_item", null);
		EventGenerator.instance.UpdateLordInfo ( LordFlag.Gold, LordFlagParameter.None );

		// The event carries is_success and the wearing creature's id, so listeners can refresh
		// both the item and its owner.
		EventGenerator.instance.UpdateEquipInventory( EquipInventoryEventType.Upgrade, postEquipment.instanceId, resultPacket.is_success, postEquipment.creatureInstanceID );

        // When the enchant count is 10 or more after the update, a Grade goods event is raised for
        // this equipment.
        if(postEquipment.enchantCount >= 10)
            EventGenerator.instance.UpdateEquipGoodsGet(EquipGoodsGetType.Grade, postEquipment.instanceId);
    }
    #endregion
}
