/*
 * Handles server responses for PVP and short-term attendance requests. Each handler deserializes
 * the request it sent from postString and parses responseString with ParseRecievePacket. On an
 * error it raises a failure event or an alarm and returns; on success it updates singleton
 * managers and broadcasts an EventGenerator event. Battle results take two steps: OnReqPVPResult
 * keeps the raw strings in dungeonPostString and dungeonResponseString, and ExcutePVPResult parses
 * them again, then or later, and clears them once it is done. The start handler needs the matching
 * list that OnReqPVPMatching filled in for non-revenge fights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
	/////////////////////////////
	#region Handlers
	/////////////////////////////

	private void OnResponseShortTermDormantAttendanceList(string postString, string responseString)
	{
		// On error the handler shows the server message and refreshes the attendance event, then
		// returns without opening the popup. On success the popup opens whether or not the data
		// changed.
		Packet_GET_ATTENDANCE_SHORT_LIST postPacket = UtilFunc.JsonDeserialize<Packet_GET_ATTENDANCE_SHORT_LIST>(postString);
		Result_GET_ATTENDANCE_SHORT_LIST resultPacket = ParseRecievePacket<Result_GET_ATTENDANCE_SHORT_LIST>(postPacket, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			EventGenerator.instance.UpdatePostAttendanceEvent();
			return;
		}
		
		// When is_update is false, the popup data and reward data already held by the two managers
		// are used as they are.
		if (resultPacket.is_update == false)
		{
			//SHORT TERM ATTENDANCE POPUP INFO은 건드리지 않는다. 
		}
		else
		{
			// Popup info and reward data are set on their own. Each is saved with the shared
			// update index only when its Set call returns true, so a set that reports false
			// persists nothing for that manager.
			if (ShortAttendPopupManager.instance.SetShortTermAttendanceData(resultPacket.system_attendance_short_popup) == true)
			{
				ShortAttendPopupManager.SaveData(resultPacket.system_attendance_short_update_idx);
			}

			if (ShortAttendDataManager.instance.SetShortTermAttendanceData(resultPacket.system_attendance_short_reward) == true)
			{
				ShortAttendDataManager.SaveData(resultPacket.system_attendance_short_update_idx);
			}
		}

		// The Create event is raised before the window is looked up by type and opened.
		EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.ShortTermDormantAttendancePopupGUI);
		ShortTermDormantAttendancePopupGUI shortTermDormantAttendancePopupGUI = GUIManager.instance.GetWindow(WindowType.ShortTermDormantAttendancePopupGUI) as ShortTermDormantAttendancePopupGUI;
		shortTermDormantAttendancePopupGUI.OpenWindow();
	}

	private void OnLogExceptionErrors(string postString, string responseString)
	{
		// Do nothing.
	}

	/////////////////////
	#region PVP
	/////////////////////

	// Team composition
	private void OnGetPVPTeam(string postString, string responseString)
	{
		// This fetch is part of login. ProcessLogin runs on both the failure and the success path,
		// so login goes on even when the team can't be loaded; the team is simply left unset.
		Packet_GET_ATTACK_TEAM_PVP postPacket = UtilFunc.JsonDeserialize<Packet_GET_ATTACK_TEAM_PVP>(postString);
		Result_GET_ATTACK_TEAM_PVP resultPacket = ParseRecievePacket<Result_GET_ATTACK_TEAM_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			networkContentHelper.ProcessLogin();
			return;
		}

		PVPManager.instance.SetMyPVPTeam(resultPacket.pvp_attack_teams);
		networkContentHelper.ProcessLogin();
	}

	// Rank - only myinfo
	private void OnGetMyPVPRankingInfo(string postString, string responseString)
	{
		Packet_GET_MY_RANKING_INFO_PVP postPacket = UtilFunc.JsonDeserialize<Packet_GET_MY_RANKING_INFO_PVP>(postString);
		Result_GET_MY_RANKING_INFO_PVP resultPacket = ParseRecievePacket<Result_GET_MY_RANKING_INFO_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetMyRankingInfoFailed, resultPacket.ERROR);
			return;
		}

		// The incremented value is stored in myRankInfo, so myRankInfo.rank is one-based. For
		// example, a server 0 becomes rank 1. The friend ranking handler depends on this when it
		// subtracts 1.
		resultPacket.my_rank++; // server rank is zero-based.
		PVPManager.instance.SetMyRankInfoWithPVPStaminaInfo(resultPacket);
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetMyRankingInfoSucceeded, ErrorCodes.SUCCESS);
	}

	// Update PVP stamina info.
	private void OnUpdatePVPStaminaInfo(string postString, string responseString)
	{
		Packet_UPDATE_STAMINA_TIME_PVP postPacket = UtilFunc.JsonDeserialize<Packet_UPDATE_STAMINA_TIME_PVP>(postString);
		Result_UPDATE_STAMINA_TIME_PVP resultPacket = ParseRecievePacket<Result_UPDATE_STAMINA_TIME_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.UpdatePVPStaminaFailed, resultPacket.ERROR);
			return;
		}

		// The stamina values from the response replace the local ones before listeners get the
		// success event.
		PVPManager.instance.SetMyPVPStaminaInfo(resultPacket);
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.UpdatePVPStaminaSucceeded, ErrorCodes.SUCCESS);
	}

	// Register PVP
	private void OnReqRegisterPVP(string postString, string responseString)
	{
		// The response carries only an error code. On success the team comes from the request that
		// was posted, not from the response.
		Packet_REQ_REGISTER_PVP postPacket = UtilFunc.JsonDeserialize<Packet_REQ_REGISTER_PVP>(postString);
		ResultPacket resultPacket = ParseRecievePacket<ResultPacket>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.RegisterPVPTeamFailed, resultPacket.ERROR);
			return;
		}

		// The team must be stored first, because the matching CP on the next line is read from the
		// newly stored myPVPTeam.
		PVPManager.instance.SetMyPVPTeam(postPacket.pvp_attack_teams);
		PVPManager.instance.SetDimensionBreakMatchingCP(PVPManager.instance.myPVPTeam.GetTeamCP());
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.RegisterPVPTeamSucceeded, ErrorCodes.SUCCESS);
	}

	// Get PVP matching
	private void OnReqPVPMatching(string postString, string responseString)
	{
		// Sets the packet lock wait time to 3. The other list-fetching handlers below set the same
		// value.
		PacketLockManager.instance.waitingServerTime = 3f;

		Packet_REQ_MATCHING_PVP postPacket = UtilFunc.JsonDeserialize<Packet_REQ_MATCHING_PVP>(postString);
		Result_REQ_MATCHING_PVP resultPacket = ParseRecievePacket<Result_REQ_MATCHING_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetMatchingFailed, resultPacket.ERROR);
			return;
		}

		#region Set reset matching time
		// remainCoolTime works as a flag: 1 means a rematch is allowed now and 0 means the
		// cooldown is still running. The 900-second start value is overwritten on both branches.
		int remainCoolTime = 0;
		double remainCoolTimeInSeconds = 900d;
		DateTime rematchTime = resultPacket.rematch_time;
		// A 1970-01-01 date is the Unix epoch default and is taken to mean that no rematch time is
		// recorded.
		if (rematchTime.Year == 1970 && rematchTime.Month == 1 && rematchTime.Day == 1)
		{
			// Server sent default value. Rematch is possible.
			remainCoolTime = 1;
			remainCoolTimeInSeconds = 0d;
		}
		else
		{
			// The rematch time is shifted by the game time zone offset in minutes and turned into
			// total seconds from its ticks. Adding 900 seconds gives the end of the cooldown. For
			// example, with the end at T+900 and GameRule.totalSecond at T+600, 300 seconds remain
			// and the flag stays 0. At T+1000 the result is -100, Max clamps it to 0, and the flag
			// becomes 1.
			DateTime remain = resultPacket.rematch_time.AddMinutes(UtilFunc.GetGameTimeZoneOffset());
			TimeSpan span = new TimeSpan(remain.Ticks);
			double lastRematchTotalSeconds = span.TotalSeconds + 900d;
			remainCoolTimeInSeconds = System.Math.Max(lastRematchTotalSeconds - GameRule.totalSecond, 0d);
			if (remainCoolTimeInSeconds == 0)
			{
				remainCoolTime = 1;
			}
		}
		PVPManager.instance.SetMyPVPResetMatchingInfo(remainCoolTime, remainCoolTimeInSeconds);
		#endregion
		
		// The matching list is stored after the cooldown info. OnReqPVPStart later looks up the
		// opponent in this list by userId.
		PVPManager.instance.SetMyMatchingPVPTeams(resultPacket.pvp_matching_list);
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetMatchingSucceeded, ErrorCodes.SUCCESS);
	}

	// Get PVP whole ranking.
	private void OnGetPVPWholeRanking(string postString, string responseString)
	{
		PacketLockManager.instance.waitingServerTime = 3f;

		Packet_GET_WHOLE_RANKING_PVP postPacket = UtilFunc.JsonDeserialize<Packet_GET_WHOLE_RANKING_PVP>(postString);
		Result_GET_WHOLE_RANKING_PVP resultPacket = ParseRecievePacket<Result_GET_WHOLE_RANKING_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetRankingFailed, resultPacket.ERROR);
			return;
		}

		// A null ranking list is accepted. Nothing is merged or sorted, but the success event is
		// still raised.
		if (resultPacket.ranking_list != null)
		{
			foreach (var e in resultPacket.ranking_list)
			{
				// Entries are merged by lord_idx. An existing PVPUserRankInfo is updated in place
				// and an unknown one is added, so fetching again doesn't duplicate rows. The list
				// is sorted once after all entries are merged.
				e.ranking_num++; // server value is zero-based
				PVPUserRankInfo userRankInfo = PVPUserRankManager.instance.GetUserRankInfo(PVPRankType.WholeRanking, e.lord_idx);
				if (userRankInfo != null)
				{
					userRankInfo.Update(e);
				}
				else
				{
					PVPUserRankManager.instance.AddUserRankInfo(PVPRankType.WholeRanking, new PVPUserRankInfo(e));
				}
			}
			PVPUserRankManager.instance.SortAndSCR(PVPRankType.WholeRanking);
		}
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetRankingSucceeded, ErrorCodes.SUCCESS);
	}

	// Get PVP friend ranking.
	private void OnGetPVPFriendRanking(string postString, string responseString)
	{
		PacketLockManager.instance.waitingServerTime = 3f;

		Packet_GET_FRIEND_RANKING_INFO_PVP postPacket = UtilFunc.JsonDeserialize<Packet_GET_FRIEND_RANKING_INFO_PVP>(postString);
		Result_GET_FRIEND_RANKING_INFO_PVP resultPacket = ParseRecievePacket<Result_GET_FRIEND_RANKING_INFO_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetRankingFailed, resultPacket.ERROR);
			return;
		}

		// 팀 편성을 하지 않은 유저에 대해 PvP친구 랭킹을 요청할 경우,
		// 자신과 관련된 엔티티가 폐기되는 과정에서 inventory 관련 exception이 발생한다.
		// 그래서 다른 친구 목록을 불러오기 전에, 필요한 정보를 획득해 놓고,
		// 친구 목록을 Merge해준다.
		if (PVPManager.instance.myPVPTeam.isValidTeamComposition == true)
		{
			// The player's own row is built locally and appended to the friend list. This happens
			// only with a valid team composition, because the row's honour info reads creature
			// slot 0 of that team.
			RankingList myInfo = new RankingList();
			myInfo.lord_idx = LordUserManager.instance.lordData.lordID;
			myInfo.nick_name = LordUserManager.instance.lordUser.nickName;
			myInfo.lord_level = LordUserManager.instance.lordData.lordLevel;;
			// myRankInfo.rank is one-based. Subtracting 1 puts it in the server's zero-based form,
			// so the increment in the shared merge loop below brings it back. For example, rank 5
			// becomes 4 and then 5 again.
			myInfo.ranking_num = PVPManager.instance.myRankInfo.rank - 1; // server rank is zero-based.
			myInfo.pvp_point = PVPManager.instance.myRankInfo.honourPoint;

			// Honour info
			myInfo.honour_info = new HonourInfo();
			// The creature in slot 0 represents the player in the ranking row. Its code is written
			// as uppercase hex text.
			InventoryCreatureData crsData = PVPManager.instance.myPVPTeam.GetCreatureDataAt(0);
			myInfo.honour_info.crs_idx = crsData.instanceId;
			myInfo.honour_info.crs_code = crsData.dataId.ToString("X");
			myInfo.honour_info.crs_level = (byte)crsData.level;
			myInfo.honour_info.grade = crsData.grade;

			// Costume info
			if (crsData.costume != null)
			{
				myInfo.costume_info = new CostumeInfo();
				myInfo.costume_info.costume_idx = crsData.costume.instanceId;
				myInfo.costume_info.crs_idx = crsData.costume.creatureInstanceID;
				// The costume code is written in decimal, unlike the hex creature and soul gear
				// codes.
				myInfo.costume_info.costume_code = crsData.costume.dataId.ToString();
			}

			// SoulGear info
			for (int tabIdx = 0; tabIdx < 2; tabIdx++)
			{
				// tabIdx 0 and 1 map to SoulGearParts values 1 and 2. The list is created only
				// when an active gear is found, so soulgear_info stays null if neither part has
				// one.
				InventorySoulGearData soulGearData = crsData.GetActiveSoulGear((SoulGearParts)(tabIdx + 1));
				if (soulGearData != null)
				{
					if (myInfo.soulgear_info == null)
					{
						myInfo.soulgear_info = new List<SoulGearInfo>();
					}

					SoulGearInfo soulGearInfo = new SoulGearInfo();
					soulGearInfo.sg_idx = soulGearData.instanceId;
					soulGearInfo.crs_idx = soulGearData.creatureInstanceID;
					soulGearInfo.enchant_cnt = soulGearData.enchantCount;
					soulGearInfo.sg_code = soulGearData.dataId.ToString("X");
					myInfo.soulgear_info.Add(soulGearInfo);
				}
			}

			// An empty list is created when the server sent none, so the player's own row can
			// still be appended and merged.
			if (resultPacket.friend_ranking_lists == null)
			{
				resultPacket.friend_ranking_lists = new List<RankingList>();
			}
			resultPacket.friend_ranking_lists.Add(myInfo);
		}

		// Uses the same merge-by-lord_idx and single sort as the whole ranking, but in the
		// FriendRanking bucket.
		if (resultPacket.friend_ranking_lists != null)
		{
			foreach (var e in resultPacket.friend_ranking_lists)
			{
				e.ranking_num++; // server value is zero-based
				PVPUserRankInfo userRankInfo = PVPUserRankManager.instance.GetUserRankInfo(PVPRankType.FriendRanking, e.lord_idx);
				if (userRankInfo != null)
				{
					userRankInfo.Update(e);
				}
				else
				{
					PVPUserRankManager.instance.AddUserRankInfo(PVPRankType.FriendRanking, new PVPUserRankInfo(e));
				}
			}
			PVPUserRankManager.instance.SortAndSCR(PVPRankType.FriendRanking);
		}
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetRankingSucceeded, ErrorCodes.SUCCESS);
	}

	// Charge PVP Stamina
	private void OnShopChargePVPStamina(string postString, string responseString)
	{
		Packet_SHOP_BUY postPacket = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
		Result_SHOP_BUY resultPacket = ParseRecievePacket<Result_SHOP_BUY>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.ChargePVPStaminaFailed, resultPacket.ERROR);
			return;
		}

		// Local stamina is filled to its maximum before the lord info from the server is applied.
		ProcessChargePVPStamina();

		// The tracking helper is built before UpdateServerData and sends its state change after
		// it, with the lord update in between.
		IXMERO.Tracking.SkullsHelper skullHelper = new IXMERO.Tracking.SkullsHelper("battle",
																				"recharge_energy");

		LordFlag flag = LordUserManager.instance.UpdateServerData(resultPacket.lord_info, false, true);
		EventGenerator.instance.UpdateLordInfo(flag);
		
		skullHelper.SendStateChange();

		#region Limit count
		// The daily limit is keyed by daily_type and the hex-decoded daily_code. An existing entry
		// is updated in place; otherwise a new one is added.
		if (resultPacket.daily_limit_count != null)
		{
			LimitCountInfo newLimitInfo = LimitCountManager.instance.GetLimitCountInfo(resultPacket.daily_limit_count.daily_type,
																				DataFunc.ConvertHexU64(resultPacket.daily_limit_count.daily_code));
			if (newLimitInfo == null)
			{
				LimitCountManager.instance.AddLimitCount(resultPacket.daily_limit_count);
			}
			else
			{
				newLimitInfo.UpdateLimitCount(resultPacket.daily_limit_count);
			}
		}
		#endregion

		// The shop code comes from the posted request as hex text. A first purchase is recorded
		// only if none exists yet for that code.
		int shopCode = DataFunc.ConvertHexU32(postPacket.shop_code);
		if (!ShopManager.instance.IsHaveFirstPurchase(shopCode))
		{
			ShopManager.instance.AddFirstPurchase(shopCode);
		}

		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.ChargePVPStaminaSucceeded, ErrorCodes.SUCCESS);
	}

	private void ProcessChargePVPStamina()
	{
		// The charged amount is the difference around ChargeToMax. For example, 3 stamina with a
		// maximum of 10 sends an amount of 7 and a balance of 10 in the economy event.
		int oldStamina = PVPManager.instance.myPVPStaminaInfo.curValue;
		PVPManager.instance.myPVPStaminaInfo.ChargeToMax();
		int newStamina = PVPManager.instance.myPVPStaminaInfo.curValue;

		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.UpdatePVPStaminaSucceeded, ErrorCodes.SUCCESS);
		new IXMERO.Tracking.EconomySourceEvent("pvp_energy", 
											 newStamina - oldStamina, newStamina,
											 "recharge_energy",
											 "battle").Send();
	}

	private void OnGetPVPBattleHistory(string postString, string responseString)
	{
		PacketLockManager.instance.waitingServerTime = 3f;

		Packet_GET_MATCHING_HISTORY_PVP postPacket = UtilFunc.JsonDeserialize<Packet_GET_MATCHING_HISTORY_PVP>(postString);
		Result_GET_MATCHING_HISTORY_PVP resultPacket = ParseRecievePacket<Result_GET_MATCHING_HISTORY_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetBattleHistoryFailed, resultPacket.ERROR);
			return;
		}

		// History is cleared only in the Lobby scene. In other scene types the new entries are
		// added to the ones already held.
		if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
		{
			PVPBattleHistoryManager.instance.Clear();
		}

		// Each HistoryInfo is wrapped in a PVPBattleHistoryInfo. Sorting and categorizing by
		// myRankInfo.season run once, after all entries are added.
		for (int i = 0; i < resultPacket.history_list.Count; i++)
		{
			HistoryInfo info = resultPacket.history_list[i];
			PVPBattleHistoryManager.instance.AddBattleHistoryInfo(new PVPBattleHistoryInfo(info));
		}
		PVPBattleHistoryManager.instance.Sort();
		PVPBattleHistoryManager.instance.CategorizeDataByType(PVPManager.instance.myRankInfo.season);

		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetBattleHistorySucceeded, ErrorCodes.SUCCESS);
	}

	// 주간 보상 수령하기
	private void OnReqMyPVPReward(string postString, string responseString)
	{
		Packet_REQ_MY_REWARD_PVP postPacket = UtilFunc.JsonDeserialize<Packet_REQ_MY_REWARD_PVP>(postString);
		Result_REQ_MY_REWARD_PVP resultPacket = ParseRecievePacket<Result_REQ_MY_REWARD_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetMyRewardFailed, resultPacket.ERROR);
			return;
		}

		PVPManager.instance.TakeAndApplyReward(resultPacket);
		EventGenerator.instance.UpdatePVPNetwork(PVPNetworkEventType.GetMyRewardSucceeded, ErrorCodes.SUCCESS);
	}

	// PVP 시작
	private void OnReqPVPStart(string postString, string responseString)
	{
		// InputBreaker is closed before the error check, so it closes on both the failure and the
		// success path.
		GUIManager.instance.CloseWindow(WindowType.InputBreaker);
		Packet_REQ_START_PVP sendPacket = UtilFunc.JsonDeserialize<Packet_REQ_START_PVP>(postString);
		Result_REQ_START_PVP resultPacket = ParseRecievePacket<Result_REQ_START_PVP>(sendPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			PVPManager.instance.OnStartGameFailed(resultPacket.CMD, resultPacket.ERROR);
			return;
		}

		#region Dungeon data
		// The server's dungeon is used only when the raw code and its hex-decoded id are both
		// valid and the id is among region 2304's dungeons. Otherwise a random dungeon from that
		// region is chosen.
		int dgIdFromServer = DataFunc.ConvertHexU32(resultPacket.dg_code);
		List<DungeonData> dungeons = DungeonManager.instance.GetDungeonsInRegion(2304);
		if (Global.IsValidValue(resultPacket.dg_code) && Global.IsValidValue(dgIdFromServer) && dungeons.Exists(e => e.dgId == dgIdFromServer))
		{
			DungeonManager.instance.SetCurrentDungeon(dgIdFromServer);
		}
		else
		{
			DungeonManager.instance.SetCurrentDungeon(dungeons[UnityEngine.Random.Range(0, dungeons.Count)].dgId);
		}
		#endregion

		// 복수전 플래그를 서버로 주지만 서버에서 체택하지 않았을 때
		if (sendPacket.is_revenge == true)
		{
			// A revenge request takes the opponent from revenge_lordinfo. Any other request looks
			// up opp_lord_idx in the matching list, and List.Find yields null when no entry
			// matches.
			PVPManager.instance.SetOppPVPTeam(resultPacket.revenge_lordinfo);
		} 
		// 강행 매칭 플래그를 서버로 주지만 서버에서 체택하지 않았을 때
		// 혹은 일반 어둠의 차원 전투일 때
		else
		{
			PVPManager.instance.SetOppPVPTeam(PVPManager.instance.myMatchingPVPTeams.Find(e => e.userId == sendPacket.opp_lord_idx));
		}

		// The server's left_stamina replaces the local value.
		PVPManager.instance.myPVPStaminaInfo.SetCurValue(resultPacket.left_stamina);

		// The dungeon key set here is reset to 0 by ExcutePVPResult when the result is handled.
		LordUserManager.instance.lordUser.dungeonKey = resultPacket.dungeon_key;
		LordUserManager.instance.lordUser.replay = resultPacket.replay;
		LordUserManager.instance.dungeonClientReward.DungeonStart();
		BattleManager.instance.tagManager.ClearFriendInfoForMercenary();

		// The scene type becomes Dungeon before the start is completed. OnGetPVPBattleHistory
		// reads this to decide whether to clear its history.
		GameApp.instance.gameSceneType = GameSceneType.Dungeon;

		#region Tracking 220
		IXMERO.Tracking.ChallengeEvent.SendChallengeStartEvent(IXMERO.Tracking.PrefixUtil.GetDungeonId(sendPacket.dg_code));
		#endregion

		PVPManager.instance.OnStartGameCompleted();
	}

	// PVP 결과
	private void OnReqPVPResult(string postString, string responseString)
	{
		// The error is not checked here. The raw strings are kept so that ExcutePVPResult can
		// parse them again now or on a later call.
		Packet_REQ_RESULT_PVP postPacket = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_PVP>(postString);
		Result_REQ_RESULT_PVP resultPacket = ParseRecievePacket<Result_REQ_RESULT_PVP>(postPacket, responseString);

		dungeonPostString = postString;
		dungeonResponseString = responseString;

		// 강행매칭을 한 턴 이상 진행하였다면 서버로 보내는 결과 요청 결과는 ErrorCodes.ERROR_NOT_CONNECTED_NETWORK이다.
		if (resultPacket.ERROR != ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
		{
			// For any result except ERROR_NOT_CONNECTED_NETWORK, the saved tag data and the game
			// snapshot are deleted. On that error they are kept, which matches the retry path in
			// ExcutePVPResult.
			ES2.Delete(Global.tagSave);
			GameSnapShotSystem.instance.DestroySnapShot();
		}

		if (resultPacket.reward_stamina_pvp > 0)
		{
			// A PVP stamina reward is recorded through RewardFirstClear, with zeros for every
			// other amount.
			LordUserManager.instance.dungeonServerReward.RewardFirstClear(true, 0, 0, 0, 0, resultPacket.reward_stamina_pvp);
		}

		// ExcutePVPResult runs here only when the GameOver window expects a refresh packet.
		// Otherwise the stored strings wait for a later call.
		GameOverGUI gameOverPopup = GUIManager.instance.GetWindow(WindowType.GameOver) as GameOverGUI;
		if (gameOverPopup.isExpectRefreshPacket == true)
		{
			ExcutePVPResult();
		}

		IXMERO.Tracking.ChallengeStatEvent.SendEventsForActiveCreatures();

		#region Tracking 230.
		// A win is reported as 1 and a loss as -1.
		IXMERO.Tracking.ChallengeEvent.SendChallengeEndEvent(IXMERO.Tracking.PrefixUtil.GetDungeonId(postPacket.dg_code),
														   ((postPacket.is_win == true) ? 1 : -1), postPacket.score_bonus, -1,
														   AttackTeamManager.instance.GetTeamCombatPower(), -1);
		#endregion
	}

	// For Action Patch
	private void OnReqPVPResultForCancelledRestoration(string postString, string responseString)
	{
		// Same cleanup rule as OnReqPVPResult, but this handler applies the result itself instead
		// of storing the strings.
		Packet_REQ_RESULT_PVP postPacket = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_PVP>(postString);
		Result_REQ_RESULT_PVP resultPacket = ParseRecievePacket<Result_REQ_RESULT_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
		{
			ES2.Delete(Global.tagSave);
			GameSnapShotSystem.instance.DestroySnapShot();
		}

		// Both SUCCESS and ERROR_PVP_INVALID_CREATURES go on to apply rewards.
		// ERROR_NOT_CONNECTED_NETWORK shows an alarm with a resend callback, and any other error
		// only shows the message.
		if (resultPacket.ERROR != ErrorCodes.SUCCESS && 
			resultPacket.ERROR != ErrorCodes.ERROR_PVP_INVALID_CREATURES)
		{
			if (resultPacket.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
			{
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket, 
														 FallbackSendReqPVPResultForCancelledRestoration);
			}
			else
			{
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			}
			return;
		}

		LordFlag flag = LordUserManager.instance.UpdateServerData(resultPacket.lord_info, false, true);
		EventGenerator.instance.UpdateLordInfo(flag);

		#region Item reward
		// Items are updated only when the response has an item entry with a count above zero.
		if (resultPacket.items != null && resultPacket.items.item_count > 0)
		{
			InventoryItemManager.instance.UpdateItem(resultPacket.items);
		}
		#endregion

		// edited records whether any achievement was queued, so Notify runs at most once however
		// many were queued.
		bool edited = false;
		if (resultPacket.daily_achieve == true)
		{
			SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));
			edited = true;
		}
		if (resultPacket.permanent_achieve_arr != null)
		{
			for (int i = 0; i < resultPacket.permanent_achieve_arr.Count; i++)
			{
				PermanentAchieve permanentAchieve = resultPacket.permanent_achieve_arr[i];
				if (permanentAchieve.permanent_achieve == true)
				{
					SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));
					edited = true;
				}
			}
		}

		if (edited == true) SystemNotificationManager.instance.Notify();

		// Every path that gets past the error check ends with the defeat message.
		AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(MessageBoxType.PVPHasBeenDefeated));
	}

	public bool ExcutePVPResult()
	{
		// Must run after OnReqPVPResult has stored the strings. It returns false only on
		// ERROR_NOT_CONNECTED_NETWORK, keeping the strings for the resend. On every other path it
		// returns true and clears them.
		Packet_REQ_RESULT_PVP postPacket = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_PVP>(dungeonPostString);
		Result_REQ_RESULT_PVP resultPacket = ParseRecievePacket<Result_REQ_RESULT_PVP>(postPacket, dungeonResponseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS && 
			resultPacket.ERROR != ErrorCodes.ERROR_PVP_INVALID_CREATURES)
		{
			if (resultPacket.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
			{
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket, 
														 FallbackSendReqPVPResult);
				return false;
			}
			else
			{
				AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
				// A non-retryable error still resets the dungeon key and the auto flag and raises
				// ReadyDungeonResultData, so the result flow can go on without rewards.
				LordUserManager.instance.lordUser.dungeonKey = 0;
				GameConfig.instance.isUsedAuto = false;
				EventGenerator.instance.DungeonEvent(DungeonEvent.ReadyDungeonResultData);

				dungeonPostString = string.Empty;
				dungeonResponseString = string.Empty;
				return true;
			}
		}

		LordUserManager.instance.lordUser.dungeonKey = 0;

		resultPacket.my_rank++; // posting된 값에 비해 0부터 시작하므로 1을 더해준다.

		// Directly calc
		PVPManager.instance.CalculateAndCacheResultRankInfo(postPacket.is_win, resultPacket);

		// Rewards are listed from the differences between the response and the state held before
		// it is applied.
		DungeonServerReward serverReward = LordUserManager.instance.dungeonServerReward;

		if (resultPacket.reward_stamina > 0)
		{
			serverReward.AddRewardInfo(RewardType.Stamina, resultPacket.reward_stamina);
		}

		#region Item
		if (resultPacket.items != null && resultPacket.items.item_count > 0)
		{
			// item_count is the new total held. The reward is the new total minus the old count,
			// so holding 3 with a response of 5 gives a reward of 2, and holding none gives the
			// full 5. This must run before UpdateItem replaces the stored count.
			int addItemCount = 0;
			InventoryItemData itemData = InventoryItemManager.instance.GetItem(resultPacket.items.item_idx);
			if (itemData == null)
			{
				addItemCount = resultPacket.items.item_count;
			}
			else
			{
				addItemCount = resultPacket.items.item_count - itemData.count;
			}

			InventoryItemManager.instance.UpdateItem(resultPacket.items, "challenge", "complete_challenge",
													 IXMERO.Tracking.PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
			int itemDataID = DataFunc.ConvertHexU32(resultPacket.items.item_code);
			ScoreGradeReward reward;
			reward = serverReward.AddRewardInfo(RewardType.Item, addItemCount, itemDataID, -1, resultPacket.items.item_idx);
			serverReward.SetRewardAddtionalData(reward);
		}
		#endregion

		#region Currency
		// Currency rewards are positive differences from prevLordUser, read before
		// UpdateServerData below applies lord_info. For example, gold going from 1,000 to 1,250
		// adds a 250 gold reward, while a zero or negative difference adds nothing.
		LordUser prevLordUser = LordUserManager.instance.lordUser;
		if (resultPacket.lord_info.cash_jewelry - prevLordUser.cashJewelry > 0)
		{
			serverReward.AddRewardInfo(RewardType.RedRuby, resultPacket.lord_info.cash_jewelry - prevLordUser.cashJewelry);
			// RSP Tracking spire for jewelry
			GameStatistics.instance.SkullsFree("challenge", resultPacket.lord_info.cash_jewelry - prevLordUser.cashJewelry,
											   "complete_challenge",IXMERO.Tracking.PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
		}
		if (resultPacket.lord_info.gold - prevLordUser.gold > 0)
		{
			serverReward.AddRewardInfo(RewardType.Gold, resultPacket.lord_info.gold - prevLordUser.gold);
			GameStatistics.instance.Gold("challenge", resultPacket.lord_info.gold - prevLordUser.gold,
										 "complete_challenge",IXMERO.Tracking.PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
		}
		if (resultPacket.lord_info.manastone - prevLordUser.manaStone > 0)
		{
			serverReward.AddRewardInfo(RewardType.ManaStone, resultPacket.lord_info.manastone - prevLordUser.manaStone);
			GameStatistics.instance.Manastone("challenge", resultPacket.lord_info.manastone - prevLordUser.manaStone,
											  "complete_challenge",IXMERO.Tracking.PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
		}
		#endregion

		// result 통합
		LordFlag flag = LordUserManager.instance.UpdateServerData(resultPacket.lord_info, false, true);
		EventGenerator.instance.UpdateLordInfo(flag);

		bool edited = false;
		if (resultPacket.daily_achieve == true)
		{
			SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));
			edited = true;
		}
		if (resultPacket.permanent_achieve_arr != null)
		{
			for (int i = 0; i < resultPacket.permanent_achieve_arr.Count; i++)
			{
				PermanentAchieve permanentAchieve = resultPacket.permanent_achieve_arr[i];
				if (permanentAchieve.permanent_achieve == true)
				{
					SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));
					edited = true;
				}
			}
		}

		if (edited == true) SystemNotificationManager.instance.Notify();

		// The honour point change is the cached result rank info minus the current rank info,
		// which CalculateAndCacheResultRankInfo above makes available.
		GameStatistics.instance.PVPResult(PVPManager.instance.isRevengeBattle, postPacket.is_win, PVPManager.instance.resultRankInfo.rank,
											  PVPManager.instance.resultRankInfo.honourPoint - PVPManager.instance.myRankInfo.honourPoint,
											  PVPManager.instance.myPVPTeam.GetAllCreatureDatas());

		// Clear
		GameConfig.instance.isUsedAuto = false;
		EventGenerator.instance.DungeonEvent(DungeonEvent.ReadyDungeonResultData);

		// The strings are cleared so the same result can't be applied twice.
		dungeonPostString = string.Empty;
		dungeonResponseString = string.Empty;

		return true;
	}

	// PVP상대 방문
	private void OnVisitPVPUser(string postString, string responseString)
	{
		Packet_GET_VISIT_ATTACK_TEAM_PVP postPacket = UtilFunc.JsonDeserialize<Packet_GET_VISIT_ATTACK_TEAM_PVP>(postString);
		Result_GET_VISIT_ATTACK_TEAM_PVP resultPacket = ParseRecievePacket<Result_GET_VISIT_ATTACK_TEAM_PVP>(postPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			// On failure the visit mode is reset and the guild window type is popped before the
			// alarm is shown.
			GUIManager.instance.visitReserveMode = VisitMode.None;
			GuildSystemManager.instance.PopWindowType();

			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}
		
		// A visit that isn't to a guild member stores the visit data with the guild system and
		// requests that user's guild info. A guild member visit builds the view directly and then
		// resets the visit mode.
		if(GUIManager.instance.visitReserveMode != VisitMode.VisitGuildMember)
		{
			GuildSystemManager.instance.SetGuildVisitInfo(null, resultPacket, postPacket.req_lord_idx);
			instance.SendRequestUnknownUserGuildInfo(postPacket.req_lord_idx, 1);
		}
		else
		{
			ProcessVisitUser(GUIManager.instance.visitReserveMode, postPacket.req_lord_idx, resultPacket.f_lord_info, resultPacket.creatures, resultPacket.equipments,
							 resultPacket.pvp_attack_teams, resultPacket.lord_mastery, resultPacket.costumes, resultPacket.all_costumes, resultPacket.soulgears, resultPacket.all_soulgears);
			GUIManager.instance.visitReserveMode = VisitMode.None;
		}
	}
	#endregion
	/////////////////////
	#endregion Handlers
	/////////////////////////////
}
