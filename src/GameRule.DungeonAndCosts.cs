/*
 * Gathers the game's entry, unlock and cost rules into static and instance helpers on GameRule.
 * Most of them read shared singletons (DungeonManager, EventManager, AttackTeamManager, the data
 * table managers) and either return a verdict or, when asked, send a localized message through
 * AlarmManager. Menu and region gates all end in CanOpenMenuByDungeonClear, which maps a lock type
 * to one unlock dungeon and asks whether it is cleared. Region IDs come from dungeon IDs through
 * their leading hex digits, and GetGameStageTypeFromRegionId turns a region into a stage type. The
 * last method maps each menu's four top-bar slots to the currency it shows.
 */
using UnityEngine;
using System.Collections.Generic;
using UnionAssets.FLE;


public partial class GameRule : MonoBehaviour {

	// 다이아 사용해서 초기화 결과 처리(Notify_shopbuy_recharge_dungeonclearcount_for_cash)
	private void OnMessageBoxResultRechargeDungeonClearCount(MessageBoxResult result)
	{
		// Only a confirmed dialog goes on; any other result leaves the clear count unchanged and
		// sends nothing.
		if (result.resultType != MessageBoxResultType.OK)
			return;

		// The recharge applies to the dungeon currently selected in DungeonManager.
		DungeonClear dungeonClear = DungeonManager.instance.GetDungeonClear(DungeonManager.instance.curDungeonId);
		// The number of recharges already done indexes the cost table, so each further recharge
		// can point at a different shop product and price.
		int costTableId = GameDefs.DungeonLeftCountRechargeCost[dungeonClear.rechargeClearCount];
		ShopData sData = ShopDataManager.GetData(costTableId);

		// The purchase request is sent only when the cash check passes; the shop ID goes out as an
		// uppercase hex string.
		if (ShopManager.instance.CheckCostAndGuidanceShop(CostType.Cash, sData.gamecashPrice))
			NetworkManager.instance.SendShopBuyRechageDungeonClearCount(sData.shopId.ToString("X"), dungeonClear.dungeonID);
	}
	/// <summary>
	/// Returns true when a dungeon's mission slot may be entered: a plain stage always may, and any
	/// mission needs the mission one step earlier in DungeonMissionType order for the same dungeon
	/// to be cleared. A missing dungeon record returns false without an alarm.
	/// </summary>
	public static bool CanMissionDungeonEnter(int dungeonID, bool isShowAlarm = false)
	{
		DungeonMissionType missionType = GetDungeonMissionType(dungeonID);
		if(missionType == DungeonMissionType.JustStage)
			return true;

		DungeonData dungeonData = DungeonDataManager.GetData(dungeonID);
		if(dungeonData == null)
			return false;
		
		// Subtracting one steps back to the preceding mission type, so entering Sub01 requires the
		// Sub00 version to be cleared.
		DungeonMissionType viewDungeonType = missionType-1;
		int findID = GetDungeonIDAsMissionNo(dungeonID, (byte)viewDungeonType);
		if(DungeonManager.instance.isClearDungeon(findID, false) == false)
		{
			if(isShowAlarm)
			{
				string tempString = string.Empty;
				// Only a preceding Main, Sub00 or Sub01 has a message here, matching the mission
				// types one step below Sub00, Sub01 and Sub02.
				switch(viewDungeonType)
				{
					case DungeonMissionType.Main:
						tempString = string.Format(StringTableManager.GetString(ClientMessage.NotClearMainMission), dungeonData.dgName);
						break;
					case DungeonMissionType.Sub00:
						tempString = string.Format(StringTableManager.GetString(ClientMessage.NotClearMission1), dungeonData.dgName);
						break;
					case DungeonMissionType.Sub01:
						tempString = string.Format(StringTableManager.GetString(ClientMessage.NotClearMission2), dungeonData.dgName);
						break;
				}
				
				AlarmManager.instance.AlarmClientMessage(tempString);
			}
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Builds the same "previous mission not cleared" text as CanMissionDungeonEnter, keyed on the
	/// requested type instead of the preceding one. Sub00 names the main mission, Sub01 the first
	/// and Sub02 the second; plain stages and other types give an empty string.
	/// </summary>
	public static string GetReasonNotEnterMission(int dungeonID)
	{
		DungeonMissionType missionType = GetDungeonMissionType(dungeonID);
		if(missionType == DungeonMissionType.JustStage)
			return string.Empty;

		DungeonData dungeonData = DungeonDataManager.GetData(dungeonID);
		string tempString = string.Empty;
		if(missionType == DungeonMissionType.Sub00)
			tempString = string.Format(StringTableManager.GetString(ClientMessage.NotClearMainMission), dungeonData.dgName);
		
		if(missionType == DungeonMissionType.Sub01)
			tempString = string.Format(StringTableManager.GetString(ClientMessage.NotClearMission1), dungeonData.dgName);
		else if(missionType == DungeonMissionType.Sub02)
			tempString = string.Format(StringTableManager.GetString(ClientMessage.NotClearMission2), dungeonData.dgName);
		
		return tempString;
	}

	/// <summary>
	/// Runs the region gates in a fixed order and stops at the first failure. Only the menu-lock
	/// and event-time failures can raise an alarm; failures from PossibleEnterRegion or the route
	/// predecessor return false silently.
	/// </summary>
	public static bool CanRegionEnter(int regionID, bool isShowAlarm = false)
	{
		// 메뉴 오픈제한에 따른 진입지역 체크
		if (regionID == 2048 && !CanOpenMenuByDungeonClear(MenuLockType.LostIsland))
		{
			if (isShowAlarm)
			{
				string alarmString = StringTableManager.GetString(MenuLockType.LostIsland);
				AlarmManager.instance.AlarmClientMessage(alarmString);
			}

			return false;
		}
		// The dimension region is gated on its own menu lock, separately from the popup
		// dungeon-list regions below.
		if (regionID == DimensionBreakManager.DimensionRegionId)
		{
			if (!CanOpenMenuByDungeonClear(MenuLockType.DimensionBreak))
			{
				if (isShowAlarm)
				{
					string alarmString = StringTableManager.GetString(MenuLockType.DimensionBreak);
					AlarmManager.instance.AlarmClientMessage(alarmString);
				}

				return false;
			}
		}
		// Daily and lost-island regions need the daily dungeon menu unlocked and an active event
		// window for this region.
		if (isPopupDungeonListRegiond(regionID))
		{
			if (!CanOpenMenuByDungeonClear(MenuLockType.DailyDungeon))
			{
				if (isShowAlarm)
				{
					AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(MenuLockType.DailyDungeon));
				}

				return false;
			}

			GameEventInfo eventInfo;
			if (!EventManager.instance.IsValidEventRegion(regionID, out eventInfo))
			{
				if (isShowAlarm)
				{
					string alarmString = StringTableManager.GetString(MenuLockType.DailyDungeonEventTime);
					AlarmManager.instance.AlarmClientMessage(alarmString);
				}
				return false;
			}
		}

		// 해당 지역에 진입가능한지 체크
		if (!PossibleEnterRegion(regionID, false))
			return false;

		// 지역내 루트의 선행 던전이 클리어 된 경우만 입장가능하도록 체크
		List<RouteData> conditionRoutes = RouteDataManager.GetRoutesInRegion(regionID);
		// Only the first route's predecessor dungeon is checked; other routes in the region do not
		// affect entry.
		if (conditionRoutes.Count > 0 && Global.IsValidValue(conditionRoutes[0].predgId))
		{
			if (!DungeonManager.instance.isClearDungeon(conditionRoutes[0].predgId))
				return false;
		}

		return true;
	}

	/// <summary>
	/// Treats a region as a popup dungeon-list region when its table type is DailyDungeon or
	/// LostIsland; an unknown region ID returns false.
	/// </summary>
	public static bool isPopupDungeonListRegiond(int regionID)
	{
		RegionData regionData = RegionDataManager.GetData(regionID);
		if (regionData == null)
			return false;

		RegionType regionType = (RegionType)regionData.regionType;

		if (regionType == RegionType.DailyDungeon || regionType == RegionType.LostIsland)
			return true;

		return false;
	}
	
	/// <summary>
	/// Checks a challenge dungeon's mission conditions against the currently played attack team.
	/// The conditions are read from the dungeon's map prefab. When they apply, the team must
	/// include the required creature, every filled slot must have the required job, and a lord
	/// skill with effect type 0 must be selected. The first unmet condition returns false.
	/// </summary>
	public static bool CanChallengeDungeonEnter(int dungeonID, DungeonMissionType questType, bool isShowAlarm = true)
	{
		DungeonData dungeonData = DungeonDataManager.GetData(dungeonID);
		LoadSubDataManager loadSubData = new LoadSubDataManager();
		completedMissonInfo missonInfo;
		loadSubData.CheckIntoEnterDungeonClear(dungeonData.mapPrefeb, questType, out missonInfo);
		loadSubData = null;
		// When IsNotCompareMissionInfo is true the dungeon has no conditions to compare and entry
		// is allowed.
		if(missonInfo.IsNotCompareMissionInfo == false)
		{
			long inventoryID = -1;
			int creatureID = -1;
			InventoryCreatureData inventoryCreature = null;
			
			if(Global.IsValidValue(missonInfo.characterID))
			{
				bool isEqualCreature = false;
				// Scans all five slots of the played team; empty slots are skipped, and one match
				// is enough.
				for(int i = 0; i < 5; i++)
				{
					inventoryID = AttackTeamManager.instance.GetMember(AttackTeamManager.instance.playedTeamIndex, i);
					if(Global.IsInvalidValue(inventoryID))
						continue;
					inventoryCreature = InventoryCreatureManager.instance.GetItem(inventoryID);
					creatureID = inventoryCreature.dataId;
					// IsSameCreature decides the match, so the comparison is not a plain equality
					// of data IDs.
					if(IsSameCreature(missonInfo.characterID, creatureID))
					{
						isEqualCreature = true;
					}
				}

				if(isEqualCreature == false)
				{
					CreatureData missionCreature = CreatureDataManager.GetData(missonInfo.characterID);
					if(isShowAlarm)
					{
						string tempString = string.Format(StringTableManager.GetString(ClientMessage.ChallengeDungeonTryAsSpecialCreature), missionCreature.name);
						AlarmManager.instance.AlarmClientMessage(tempString);
					}
					return false;
				}
				
			}
			
			if(missonInfo.jobType != JobType.Average)
			{
				bool isEqualAllJob = true;
				// Empty slots are skipped, so a team with no filled slots passes the job check;
				// the first mismatching member ends the scan.
				for(int i = 0; i < 5; i++)
				{
					inventoryID = AttackTeamManager.instance.GetMember(AttackTeamManager.instance.playedTeamIndex, i);
					if(Global.IsInvalidValue(inventoryID))
						continue;
					inventoryCreature = InventoryCreatureManager.instance.GetItem(inventoryID);
					if(missonInfo.jobType != inventoryCreature.jobType)
					{
						isEqualAllJob = false;
						break;
					}
				}
				
				if(isEqualAllJob == false)
				{
					if(isShowAlarm)
					{
						string tempString = string.Format(StringTableManager.GetString(ClientMessage.ChallengeDungeonTryAsAllJobType), StringTableManager.GetString(missonInfo.jobType));
						AlarmManager.instance.AlarmClientMessage(tempString);
					}
					return false;
				}
			}
			
			if(missonInfo.IsUsingLordSkill)
			{
				// The currently selected battle skill must exist in the active-skill table and
				// have effect type 0.
				ActiveData activeData = ActiveDataManager.GetData(LordActiveSkillManager.instance.selectedBattleSkillID);
				if(activeData==null || activeData.effectType != 0)
				{
					if(isShowAlarm)
					{
						AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(MessageBoxType.SetLordAttackSkill));
					}
					return false;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Picks the dungeon to open in this priority: a material-dungeon shortcut target, then the
	/// most recent detail dungeon, then the last enterable dungeon in the current region.
	/// </summary>
	public static int GetEnterExpectDungeonID()
	{
		int dungeonID = -1;
		// 재료 던전 바로가기 눌렀을때
		if (Global.IsValidValue(DungeonManager.instance.targetMaterialDungeonID))
		{
			dungeonID = DungeonManager.instance.targetMaterialDungeonID;
		}
		// 액션던전 -> 스토리던전 -> 액션던전 을 반복하는 경우
		// 로비나 딥플레이버튼 눌렀을때
		else if (Global.IsValidValue(DungeonManager.instance.recentDungeonDetail))
		{
			dungeonID = DungeonManager.instance.recentDungeonDetail;
		}
		// 일반적인 딥플레이 버튼 눌렀을때
		else
		{
			dungeonID = DungeonManager.instance.GetLastPossibleDungeonInRegion(DungeonManager.instance.curRegionId);
		}

		return dungeonID;
	}

	/// <summary>
	/// Returns false for four fixed dungeon IDs, where the attack team cannot be set; every other
	/// ID returns true. Two of them also appear in GetDungeonIDAsOpenMenu as unlock dungeons for
	/// GameMenus, AttackTeamSlot2 and SubScenario.
	/// </summary>
	public static bool CanAttackTeamSetInTutorialDungeon(int dungeonID)
	{
		if(dungeonID==1048592)
			return false;
		if(dungeonID==1048608)
			return false;
		if(dungeonID==1048624)
			return false;
		if(dungeonID==1048640)
			return false;
		return true;
	}

	public static string GetSubMissionStringAtIndex(int index)
	{
		// The index is appended after a literal "Sub0", so 1 gives "Sub01" but 10 gives "Sub010".
		return string.Format("Sub0{0}",index);
	}

	public static string GetMonsterListString(string dungeonName)
	{
		// Replaces every occurrence of "Dungeon", so "Dungeon_A" becomes "MonsterList_A".
		return dungeonName.Replace("Dungeon", "MonsterList");
	}

	public int GetRewardCountAsScoreGrade(ScoreGradeType type)
	{
		// The reward count falls by one for each step up in the grade's underlying value: value 0
		// gives 5 and value 2 gives 3.
		return 5 - (int)type;
	}

	/// <summary>
	/// Converts the time left on an expedition into a cash price. A shop product's count times 60
	/// is the time one purchase skips; the number of purchases is rounded up and multiplied by its
	/// price. The expedition level's completeCost rate is then taken off, rounded up, with a floor
	/// of 1. Example: count 10 gives 600, leftTime 1500 gives ceil(2.5)=3, price 5 gives 15, rate
	/// 0.2 gives 3, result 12.
	/// </summary>
	public int CashForFinishExpedition(float leftTime)
	{
		ShopData productTemp = ShopDataManager.GetData(1179649);
		float getSpeedUpTimeInShop = productTemp.count * 60;
		int timeToComplete = Mathf.CeilToInt(leftTime / getSpeedUpTimeInShop) * productTemp.gamecashPrice;

		float hasReduceCost = timeToComplete * ExpeditionManager.instance.expeditionLevelTable.completeCost;

		timeToComplete -= Mathf.CeilToInt(hasReduceCost);

		if (timeToComplete <= 0)
			timeToComplete = 1;

		return timeToComplete;
	}

	/// <summary>
	/// Expedition level is capped at 10, and the step from 9 to 10 also needs the
	/// ExpeditionLevel10UP unlock dungeon cleared.
	/// </summary>
	public static bool canExpeditionLevelup(bool isAlram = false)
	{
		if (ExpeditionManager.instance.expeditionLevel >= 10)
			return false;

		if (ExpeditionManager.instance.expeditionLevel == 9 && !CanOpenMenuByDungeonClear(MenuLockType.ExpeditionLevel10UP))
		{
			if (isAlram)
			{
				AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(MenuLockType.ExpeditionLevel10UP));
			}
			return false;
		}

		return true;
	}

	public static int GetDungeonCost(int dungionID)
	{
		DungeonData dungeonData = DungeonDataManager.GetData(dungionID);
		return GetDungeonCost(dungeonData);
	}

	/// <summary>
	/// Returns the stamina cost of a dungeon. A cleared dungeon in an infinity region costs 0.
	/// Otherwise a dungeon event and a region event can each apply their rate in turn, truncating
	/// to int each time. Example: cost 10, dungeon rate 0.5 gives 5, region rate 0.2 gives 4. A
	/// rate above 1 would go negative, so the result is clamped to 0.
	/// </summary>
	public static int GetDungeonCost(DungeonData dungeonData)
	{
		if (instance.IsInfinityDungeon(dungeonData.regionId) && DungeonManager.instance.isClearDungeon(dungeonData.dgId))
		{
			return 0;
		}
		
		int retCost = dungeonData.costStamina;
		GameEventInfo eventInfo = EventManager.instance.GetEventInfoFromDungeonID(dungeonData.dgId);
		if (eventInfo != null && eventInfo.IsValueEventDungeon(dungeonData.dgId))
		{
			retCost = (int)(retCost * (1 - eventInfo.costStaminaRate));
		}

		eventInfo = EventManager.instance.GetEventInfoFromRegionID(dungeonData.regionId);
		if (eventInfo != null && eventInfo.IsValidEventRegion(dungeonData.regionId))
		{
			retCost = (int)(retCost * (1 - eventInfo.costStaminaRate));
		}

		if (retCost < 0)
			retCost = 0;

		return retCost;
	}

	public static int GetShopProductPrice(int productId)
	{
		// Scans the whole shop table for a matching shopId and returns -1 when none matches, so
		// callers can tell a missing product from a priced one.
		ShopData shopData = System.Array.Find<ShopData>(ShopDataManager.instance.data, e => e.shopId == productId);
		if(shopData==null)
			return -1;
		return shopData.gamecashPrice;
	}

	/// <summary>
	/// Fixed region IDs are matched first and the table-based tests after them, so a fixed ID is
	/// never classified as daily or infinity. Anything unmatched is Normal.
	/// </summary>
	public static GameStageType GetGameStageTypeFromRegionId(int regionId)
	{
		if(regionId == 256)
			return GameStageType.Tutorial;
		if(regionId == 2048)
			return GameStageType.ChallengeIsland;
		if(regionId == 2304)
			return GameStageType.PVP;
		if(regionId == DimensionBreakManager.DimensionRegionId)
			return GameStageType.DimensionBreak;
		if(regionId == 1024)
			return GameStageType.GuildRaidDungeon;
		else if(isPopupDungeonListRegiond(regionId))
			return GameStageType.DailyDungeon;
		else if(instance.IsInfinityDungeon(regionId))
			return GameStageType.InfinityDungeon;


		return GameStageType.Normal;
	}

	public static int GetRegionIdFromDungeonId(int dungeonID)
	{
		// Keeps the first three hex digits of the dungeon ID: an ID whose hex form is 600103
		// yields "600" before conversion. An ID with fewer than three hex digits makes Substring
		// throw.
		string hexString = dungeonID.ToString("X").Substring(0,3);
		return DataFunc.ConvertHexU32(hexString);
	}

	public static bool CanUseAutoPlayAtDungeon(int dungeonID)
	{
		// Auto-play is blocked only when the dungeon's region resolves to the tutorial stage type.
		GameStageType stageType = GetGameStageTypeFromRegionId(GetRegionIdFromDungeonId(dungeonID));
		if(stageType == GameStageType.Tutorial)
			return false;

		return true;
	}
	public long GenerateInstanceID()
	{
		// Pre-increments the shared counter, so each call returns one more than the previous call
		// on this instance.
		localInstanceID++;
		return localInstanceID;
	}

	public bool IsInfinityDungeon(int regionID)
	{
		// The two infinity regions must stay in step with GetInfinityLevelType and
		// GetInfinityDungoenRegionID, which map the same IDs.
		if (regionID == 1536 || regionID == 1537)
		{
			return true;
		}
		return false;
	}

	public DungeonInfinityLevelType GetInfinityLevelType(int regionID)
	{
		switch (regionID)
		{
			case 1536:
				return DungeonInfinityLevelType.Normal;
			case 1537:
				return DungeonInfinityLevelType.Hard;
		}

		// Max is the result for any region that is not one of the two infinity regions.
		return DungeonInfinityLevelType.Max;
	}

	public int GetInfinityDungoenRegionID(DungeonInfinityLevelType levelType)
	{
		switch (levelType)
		{
			case DungeonInfinityLevelType.Normal:
				return 1536;
			case DungeonInfinityLevelType.Hard:
				return 1537;
		}

		// Reverse of GetInfinityLevelType; any level type other than Normal or Hard gives -1.
		return -1;
	}

	public bool IsMirrorDungeon(int dungeonId)
	{
		// A dungeon counts as a mirror dungeon when it appears in the infinity manager's side
		// dungeon list.
		return DungeonInfinityManager.instance.sideDungeonDataes.Exists(e => e.dgId == dungeonId);
	}

	/// <summary>
	/// Validates an attack team before saving. The members array holds four slots per team back to
	/// back, so the played team starts at playedTeamIndex * 4; team 2 uses indices 8 to 11. PVP
	/// teams need all four slots filled. Dimension teams may leave slots empty, but no filled slot
	/// may have zero dimension HP. Other inventory kinds are always accepted.
	/// </summary>
	public static bool canSaveAttackTeam(InventoryKind kind, long[] memebers, bool isShowAlarm = false)
	{
		if (kind == InventoryKind.PVPTeam)
		{
			int playedIndex = PVPManager.instance.myPVPTeam.playedTeamIndex * 4;

			bool allEquiped = true;
			for (int i = 0; i < 4; i++)
			{
				if (Global.IsInvalidValue(memebers[playedIndex + i]))
				{
					allEquiped = false;
					break;
				}
			}

			if (!allEquiped)
			{
				if (isShowAlarm)
				{
					AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(MessageBoxType.PVPTeam));
				}

				return false;
			}
			else
			{
				return true;
			}
		}
		else if (kind == InventoryKind.Dimension)
		{
			int playedIndex = DimensionBreakManager.instance.myDimensionTeam.playedTeamIndex * 4;
			for (int i = 0; i < 4; i++)
			{
				long inventoryItemId = memebers[playedIndex + i];
				if (Global.IsInvalidValue(inventoryItemId))
					continue;

				InventoryCreatureData cdata = InventoryCreatureManager.instance.GetItem(inventoryItemId);
				if (cdata.dimensionHp == 0)
				{
					if (isShowAlarm)
					{
						AlarmManager.instance.AlarmClientMessage(ClientMessage.AttackTeamIncludeHPZero);
					}

					return false;
				}
			}
		}


		return true;
	}

	/// <summary>
	/// Rebirth counts 0 to 4 each use their own level table, and the table length is the level cap;
	/// any other count gives -1.
	/// </summary>
	public static int GetMaxLevelAsRebirth(int rebirthCount)
	{
		switch (rebirthCount)
		{
			case 0:
				return LevelTable1Manager.instance.data.Length;
			case 1:
				return LevelTable2Manager.instance.data.Length;
			case 2:
				return LevelTable3Manager.instance.data.Length;
			case 3:
				return LevelTable4Manager.instance.data.Length;
			case 4:
				return LevelTable5Manager.instance.data.Length;
		}

		return -1;
	}

	/// <summary>
	/// Skill slot 0 is castable even for a null creature. Other slots need a skill in that slot and
	/// a creature whose grade, then level, reaches the learn requirement. Example: requirement
	/// grade 3 level 20; a grade 3 level 15 creature fails, a grade 4 level 1 creature passes.
	/// </summary>
	public static bool IsCastableSkillAtJobLevel(InventoryCreatureData inventoryCreature, int skillIndex)
	{
		if (skillIndex == 0)
		{
			return true;
		}

		if(inventoryCreature == null)
			return false;

		if (inventoryCreature.skillId(skillIndex) == -1)
			return false;

		LearnSkillTable learnSkillTable = LearnSkillTableManager.instance.GetLearnSkillbySkillIndex(skillIndex);

		if (learnSkillTable.grade > inventoryCreature.grade)
			return false;

		if (learnSkillTable.grade == inventoryCreature.grade && learnSkillTable.level > inventoryCreature.level)
			return false;

		
		return true;
	}

	public static int GetCostForMateryReset(int currentMasteryResetCount)
	{
		// The price rises by 2000 per previous reset from a base of 2000: 0 resets cost 2000, 3
		// cost 8000, and the 50000 cap is reached at 24.
		int costToReset = 2000 + (currentMasteryResetCount * 2000);
		if (costToReset > 50000)
			costToReset = 50000;

		return costToReset;
	}

	/// <summary>
	/// Checks three conditions in order: the creature exists, rebirth data exists for its current
	/// rebirth count and creature ID, and its level reaches that data's level. The failure text is
	/// filled only when needDisableMessage is true; otherwise it stays empty.
	/// </summary>
	public static bool CanRebirthCreature(long instanceId, bool needDisableMessage, out string disableMessage)
	{
		disableMessage = string.Empty;
		InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(instanceId);
		if (creatureData == null)
		{
			if (needDisableMessage)
				disableMessage = StringTableManager.GetString(ErrorCodes.ERROR_NOT_FOUND_CREATURE_CODE);

			return false;
		}
		CreatureRebirth creatureRebirth = CreatureRebirthManager.GetRebirthData(creatureData.rebirthCount, creatureData.data.creatureId);
		// No rebirth data for the current count is reported as the maximum rebirth count being
		// reached.
		if (creatureRebirth == null)
		{
			if (needDisableMessage)
				disableMessage = StringTableManager.GetString(ErrorCodes.ERROR_MAX_REBIRTH_COUNT);

			return false;
		}

		if (creatureRebirth.level > creatureData.level)
		{
			if (needDisableMessage)
				disableMessage = StringTableManager.GetString(ClientMessage.LowLevel);

			return false;
		}

		return true;
	}

	/// <summary>
	/// A menu is open only when its mapped unlock dungeon ID passes Global.IsValidValue and that
	/// dungeon is cleared. GetDungeonIDAsOpenMenu returns -1 for lock types it does not map.
	/// </summary>
	public static bool CanOpenMenuByDungeonClear(MenuLockType menuLockType)
	{
		int dungeonID = GetDungeonIDAsOpenMenu(menuLockType);
		if (Global.IsValidValue(dungeonID))
		{
			return DungeonManager.instance.isClearDungeon(dungeonID);
		}

		return false;
	}

	/// <summary>
	/// Several lock types share one unlock dungeon and so open together. LostIsland,
	/// ExpeditionLevel10UP and RepeatPlay share one ID, and EquipSet, Shop, Friend, AttackTeamSlot3
	/// and ChattingSumit share another.
	/// </summary>
	public static int GetDungeonIDAsOpenMenu(MenuLockType type)
	{
		switch (type)
		{
			case MenuLockType.DailyDungeon:
				return 1053008;
			case MenuLockType.LostIsland:
				return 1057088;
			case MenuLockType.PotentailGradeUP:
				return 1052704;
			case MenuLockType.EXPCompose:
				return 1052976;
			case MenuLockType.Rebirth:
				return 1052976;
			case MenuLockType.EquipSet:
				return 1052688;
			case MenuLockType.LordMenu:
				return 1052928;
			case MenuLockType.Shop:
				return 1052688;
			case MenuLockType.Friend:
				return 1052688;
			case MenuLockType.LordSkill:
				return 1052784;
			case MenuLockType.ExpeditionLevel10UP:
				return 1057088;
			case MenuLockType.GameMenus:
				return 1048624;
			case MenuLockType.AttackTeamSlot2:
				return 1048608;
			case MenuLockType.AttackTeamSlot3:
				return 1052688;
			case MenuLockType.AttackTeamSlot4:
				return 1052736;
			case MenuLockType.AttackTeamSlot5:
				return 1060928;
			case MenuLockType.SubScenario:
				return 1048608;
			case MenuLockType.AttackTeamSet:
				return 1052976;
			case MenuLockType.PVP:
				return 1056832;
			case MenuLockType.Expedition:
				return 1052816;
			case MenuLockType.DimensionBreak:
				return 1060992;
			case MenuLockType.Laboratory:
				return 1052736;
			case MenuLockType.InfinityDungeon:
				return 1065296;
			case MenuLockType.ChattingSumit:
				return 1052688;
			case MenuLockType.Guild:
				return 1056896;
			case MenuLockType.RepeatPlay:
				return 1057088;

		}

		return -1;
	}
	/// <summary>
	/// A dungeon ID of -1 gives an empty name. When the region's rgNumOnoff is positive the name is
	/// prefixed with the region name and dungeon number: region "Forest", number 3, name "Cave"
	/// gives "Forest - 3 Cave".
	/// </summary>
	public string GetDungeonName(DungeonData dungeonData, RegionData regionData)
	{
		if (dungeonData.dgId == -1)
			return string.Empty;

		if (regionData != null && regionData.rgNumOnoff > 0)
		{
			return string.Format("{0} - {1} {2}", regionData.regionName, dungeonData.dgNo, dungeonData.dgName);
		}

		return dungeonData.dgName;
	}

	/// <summary>
	/// Maps a menu and a top-bar slot index (0 to 3) to the currency shown there. Any menu or index
	/// not listed falls through to None, and so does every call while GUIManager is in a visit
	/// mode.
	/// </summary>
	public static RewardType GetCostTypeInMenuAtIndex(MenuType menuType, int index)
	{
		if (GUIManager.instance.visitMode != VisitMode.None)
			return RewardType.None;

		switch (menuType)
		{
			case MenuType.Lobby:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.PVPLobby:
				switch (index)
				{
					case 0:
						return RewardType.PVPStaminaPotion;
					case 1:
						return RewardType.HonorCoin;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.WorldMap:
			case MenuType.DailyDungeon:
			case MenuType.InfinityDungeon:
			case MenuType.DungeonList:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.GuildRaid:
				switch(index)
				{
					case 0:
						return RewardType.SoulStone;
					case 1:
						return RewardType.SoulGearChangePiece;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.DungeonNormalDetailInfo:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.Stamina;
				}
				break;
			// Every slot in the guild raid detail view shows no currency.
			case MenuType.GuildRaidDetailInfo:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.None;
				}
				break;			

			case MenuType.DimensionList:
			case MenuType.DiemnsionResult:
				switch (index)
				{
					case 0:
						return RewardType.DimensionStaminaPoint;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.DimensionDetailInfo:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.PVPMain:
			case MenuType.PVPHistory:
			case MenuType.PVPViewReward:
			case MenuType.PVPGetReward:
				switch (index)
				{
					case 0:
						return RewardType.PVPStaminaPotion;
					case 1:
						return RewardType.HonorCoin;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.PVPHonorShop:
				switch (index)
				{
					case 0:
						return RewardType.PVPStaminaPotion;
					case 1:
						return RewardType.HonorCoin;
					case 2:
						return RewardType.Diamond;
					case 3:
						return RewardType.None;
				}
				break;

			case MenuType.ExpeditionMain:
			case MenuType.ExpeditionOrganizer:
				switch (index)
				{
					case 0:
						return RewardType.Coin;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.SubScenarioMenu:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.FriendMenu:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;
			case MenuType.AchievementMenu:
			case MenuType.LordMenu:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.HeroMenu:
			case MenuType.GrowStrongWayMenu:
				switch (index)
				{
					case 0:
						return RewardType.PerpectGene;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.EquipmentMenu:
			case MenuType.EquipmentGradeUp:
			case MenuType.EquipmentSmelt:
			case MenuType.EquipmentOptionChange:
			case MenuType.SmeltMaterialChange:
			case MenuType.EquipmentDictionary:
			case MenuType.EquipmentDisAssemble:
				switch (index)
				{
					case 0:
						return RewardType.Diamond;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.EquipmentDivert:
				switch (index)
				{
					// This slot follows the equipment window's currently shown grade, or grade 1
					// when that window is not open, and shows the divert item the inventory would
					// use for it.
					case 0:
						{
							// 장비별 돌파석 구분
							int currentGrade = 1;
							EquipmentMenuGUI popup = GUIManager.instance.GetWindow(WindowType.EquipmentMenu) as EquipmentMenuGUI;
							if (popup != null)
							{
								currentGrade = popup.currentShowGrade;
							}

							int useItemID = InventoryItemManager.instance.GetEnableDivertItemID(currentGrade);
							switch (useItemID)
							{
								case 1179648:
									return RewardType.PerpectDivert;
								case 1179649:
									return RewardType.Divert1Grade;
								case 1179650:
									return RewardType.Divert2Grade;
								case 1179651:
									return RewardType.Divert3Grade;
								case 1179652:
									return RewardType.Divert4Grade;
								case 1179653:
									return RewardType.Divert5Grade;
								case InventoryItemManager.DiamondItemID:
									return RewardType.Diamond;
							}

							// An item ID not in the list also shows Diamond.
							return RewardType.Diamond;
						}
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;
				
			case MenuType.CosutemGUI:
				switch (index)
				{
					case 0:
						return RewardType.Coin;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.Shop:
				switch (index)
				{
					case 0:
						return RewardType.Coin;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Diamond;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.Laboratory:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.InventoryCreature:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.InventoryAttackTeam:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.None;
				}
				break;

			case MenuType.InventoryMonster:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.GuildManager:
			case MenuType.GuildLobby:
			case MenuType.GuildNoMember:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.CoinEventShop:
				switch (index)
				{
					case 0:
						return RewardType.CoinEvent;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.RedRuby;
					case 3:
						return RewardType.None;
				}
				break;

			// Only three slots are mapped here, so index 3 returns None.
			case MenuType.GuildShop:
				switch (index)
				{
					case 0:
						return RewardType.SoulStone;
					case 1:
						return RewardType.SoulGearChangePiece;
					case 2:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.SoulGear:
				switch (index)
				{
					case 0:
						return RewardType.SoulGearChange;
					case 1:
						return RewardType.SoulStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;
		}

		return RewardType.None;
	}
}
