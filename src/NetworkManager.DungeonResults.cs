/*
 * Applies server responses for dungeon entry, dungeon results and the infinity dungeon schedule,
 * clear list and ranking to the local managers: stamina, events, hired mercenary, rewards, clear
 * records and achievements. The two result handlers store the raw request and response strings in
 * dungeonPostString and dungeonResponseString. They process them at once only when the GameOver
 * window has isExpectRefreshPacket set. Otherwise ExcuteDungeonResult or
 * ExcuteInfinityDungeonGameResult must be called later, and these parse the stored strings again.
 * On success both lead to ExceuteDungeonReward, which applies every reward, raises
 * ReadyDungeonResultData and empties the stored strings. The infinity start handlers check errors
 * and then pass the work to the shared OnStartGameWithFriend and OnStartGame2ndWithFriend.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using IXMERO.Tracking;

public partial class NetworkManager : MonoBehaviour,
								NPA.INPListenerType,
								NPA.INPListener,
								NPA.INPRecvNotificationListener,
								NPA.INPBannerListener,
								NPA.INPOnCloseListener,
								NPA.INPPlateListener 
{
	// 던전 시작
	void OnStartGame2ndWithFriend(Packet_START_GAME_2ND sendPacket, Result_START_GAME_2ND result)
	{
		LordUser lordUser = LordUserManager.instance.lordUser;
		
		// Stamina is read before and after the server value is applied, so the change can be
		// reported. For example, 50 before and a left_stamina of 44 gives a delta of -6.
		int before = lordUser.stamina;
		
		// The current maxStamina is passed back unchanged, so only the current stamina is replaced
		// by the server's value.
		lordUser.SetStamina(result.left_stamina, LordUserManager.instance.lordUser.maxStamina);
		
		int after = lordUser.stamina;
		
		// No economy event is sent when stamina did not change, for example on an entry that costs
		// nothing.
		if (before != after)
		{
			EconomyEvent.SendImmediatly(
				"energy", after - before, lordUser.maxStamina,
				"start_dungeon" , "adventure" , PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeon));
		}

		// 이벤트 테이블 갱신
		// 갱신될 때 이벤트 정보를 다 채워서 주기 때문에 클릭해서 정보 요청 할 필요는 없다
		GameEventInfo gameEventInfo = null;
		if (result.event_table == null)
		{	
			// 이벤트 테이블이 null이면 해당 지역의 이벤트를 제거시킨다(새로운 지역으로 접근할 경우..)
			DungeonData	dungeonData = DungeonManager.instance.curDungeon;
			// Both the current dungeon's region and its dungeon id are used to drop events when
			// the server sends no event table.
			EventManager.instance.RemoveEventFromRegionID(dungeonData.regionId);
			EventManager.instance.RemoveEventFromDungeonID(dungeonData.dgId);
		}
		else
		{
			// The event is looked up by idx first, so a repeated entry updates the existing
			// GameEventInfo instead of adding a second one.
			gameEventInfo = EventManager.instance.GetEventInfo(result.event_table.idx);
			if (gameEventInfo == null)
			{
				// 새로운 이벤트 추가
				gameEventInfo = new GameEventInfo(result.event_table);
				EventManager.instance.AddEvent(gameEventInfo);
			}
			else
			{
				// 기존 이벤트 정보 갱신
				gameEventInfo.UpdateEventInfo(result.event_table);
			}
		}

		// gameEventInfo is still null here when event_table was null, and that null is what
		// GetEventRewardType receives.
		GameConfig.instance.dungeonEnterEventRewardType = EventManager.instance.GetEventRewardType(gameEventInfo);
		
		// 튜토리얼
		if (FriendManager.instance.isTutorialDungeonList)
		{
			// In the tutorial path the mercenary is the entry at index 0 of the
			// DungeonRecommendMercenary list, and result.hired_info is not read at all.
			FriendInfo friendInfo = FriendManager.instance.GetFriendAtIndex(FriendType.DungeonRecommendMercenary, 0);
			
			InventoryCreatureData creature = friendInfo.firstCreatureData;
			
			DummyPacketWidget costume_util = new DummyPacketWidget();
			// The costume comes from local table data, using the fixed value 1001 and the
			// creature's dataId, not from the server response.
			CostumeInfo_forFriend costumeInfo_forFriend = costume_util.friendCostumeDataFromTable(1001, friendInfo.firstCreatureData.dataId);
			
			// The costume is tied to this creature's instance id before it is wrapped in
			// InventoryCostumeData.
			costumeInfo_forFriend.crs_idx = creature.instanceId;
			
			InventoryCostumeData costumeData = new InventoryCostumeData(costumeInfo_forFriend);
			
			creature.SetCostome(costumeData, true);
			creature.AddRetentionCostumes(costumeData);

			// This runs after the costume is both set and added to the retained costumes, so it
			// sees both changes.
			creature.UpdateDynamicData();
			
			// The single tutorial costume doubles as the all-costumes list. Equipment and soulgear
			// arguments are passed as null.
			List<CostumeInfo_forFriend> list = new List<CostumeInfo_forFriend> ();
			list.Add (costumeInfo_forFriend);
			
			BattleManager.instance.tagManager.SetFriendInfoForMercenary(friendInfo, costumeInfo_forFriend, list
				, null, null, null);

		}
		else if (result.hired_info == null)
		{
			// 고용실패
			BattleManager.instance.tagManager.ClearFriendInfoForMercenary();
			
			// Removing index 0 three times drops the first three recommended entries, because each
			// removal moves the next entry to index 0.
			for (int i = 0; i < 3; i++) {
				FriendManager.instance.RemoveFriendAt(FriendType.DungeonRecommendMercenary, 0);
			}
			
		}
		else
		{
			// The dummy creature is built from the hired data before the branch. It is attached
			// only when friendInfo is found by lookup; the fallback entry below does not get it.
			InventoryCreatureData dummycreature = GameRule.instance.CreateDummyInventoryCreature(result.hired_info, LordType.User
				, result.hired_costume, result.all_costumes, result.hired_equips, result.hired_soulgears, result.all_soulgears);
			
			FriendInfo friendInfo = null;
			FriendInfo removeFriendInfo = null;
			// 고용성공
			if (DungeonManager.instance.curDungeon.dgType == 30) { //레이드인 경우

				// In this branch the hired friend is found among guild members by
				// sendPacket.friend_idx and converted into a FriendInfo of type
				// GuildMemberMercenary.
				GuildCustomMember sel = GuildSystemManager.instance.guilduserinfo.GetGuildMemberLordIndex(sendPacket.friend_idx);

				LordFriend test = sel.ChangeDataLordFirend();

				friendInfo = new FriendInfo(test, FriendType.GuildMemberMercenary);

				// The removed list entry is kept as removeFriendInfo, but in this branch
				// friendInfo is always newly created, so that fallback is not used.
				removeFriendInfo = FriendManager.instance.RemoveFriend(FriendType.GuildMemberMercenary, sendPacket.friend_idx);

				// One use is recorded against this friend_idx under the weekly GuildRaidMercenary
				// limit.
				LimitCountInfo limitInfo = new LimitCountInfo(LimitCountType.GuildRaidMercenary, LimitCountPeriodType.Week, sendPacket.friend_idx);
				limitInfo.usedCount = 1;

				LimitCountManager.instance.AddLimitCount (limitInfo);
				
			} else { //이외의 던전

				// 중복으로 카운트를 할 수 있는 retention mercenary(셜리)가 있기 때문에 실제 전송달 friend index 를 기준으로 정보를 가져옵니다.
				// ex) 던전 진입시
				// - 현재  1.friendDungeon 리스트가 9명, 2.friendBuySaleMercenary 가 1명(셜리) 3.friendMail 이 2명 이라고 했을 때,
				// - 리스트의 순서는(sendPacket.friend_idx) 1번, 2번, 10번(셜리의 인덱스)그러면 게임에서는 9번+10번에 해당하는 셜리를 가져옵니다.
				// - 셜리는 3번 +  10번을  7, 8, 9 리스트에서 중복으로 들고 있게됩니다.

				friendInfo = FriendManager.instance.GetFriend(FriendType.Game, sendPacket.friend_idx);

				// The game-friend lookup and the recommended-list removal use the same
				// sendPacket.friend_idx. When the friend is not in the game list, the removed
				// entry is used instead.
				removeFriendInfo = FriendManager.instance.RemoveFriend(FriendType.DungeonRecommendMercenary, sendPacket.friend_idx);

				// One use is recorded against this friend_idx under the weekly DungeonMercenary
				// limit.
				LimitCountInfo limitInfo = new LimitCountInfo(LimitCountType.DungeonMercenary, LimitCountPeriodType.Week, sendPacket.friend_idx);
				limitInfo.usedCount = 1;
				
				LimitCountManager.instance.AddLimitCount (limitInfo);
			}

			// When no game friend was found, the removed recommended entry is used as is, without
			// SetMecenary. Otherwise the found friend takes dummycreature as its mercenary.
			if (friendInfo == null)
				friendInfo = removeFriendInfo;
			else
				friendInfo.SetMecenary (dummycreature);
			
			// The costumes, equipment and soulgears from the server response are passed along with
			// the chosen friend.
			BattleManager.instance.tagManager.SetFriendInfoForMercenary(friendInfo, result.hired_costume, result.all_costumes, result.hired_equips, result.hired_soulgears, result.all_soulgears);

		}
		
		// 던전 들어갈 때 정보창 닫는다(지정된 곳으로 이동)
		GUIManager.instance.CloseWindow(WindowType.InventoryCreatureSmall);
		
		// This flag decides between starting client reward tracking and clearing all reward and
		// score state. In region 256 only a dungeon not yet cleared starts tracking. Every region
		// for which IsInfinityDungeon returns true clears instead.
		bool isInitLordReward = true;
		if (DungeonManager.instance.curRegionId == 256)
		{
			if (DungeonManager.instance.isClearDungeon(DungeonManager.instance.curDungeonId))
			{
				isInitLordReward = false;
			}
		}
		else if (GameRule.instance.IsInfinityDungeon(DungeonManager.instance.curRegionId))
		{
			isInitLordReward = false;
		}
		
		if (isInitLordReward)
		{
			// Reward tracking starts from the server's game_reward and is_win_box values.
			LordUserManager.instance.dungeonClientReward.DungeonStart(result.game_reward, result.is_win_box);
		}
		else
		{
			// The client reward, the server reward and the score are all reset, so nothing from an
			// earlier run is carried into this one.
			LordUserManager.instance.dungeonClientReward.ClearReward();
			LordUserManager.instance.dungeonServerReward.ClearReward();
			ScoreManager.instance.Clear();
		}

		// The start event takes its dungeon id from the sent packet's dg_code, not from
		// curDungeon.
		ChallengeEvent.SendChallengeStartEvent (PrefixUtil.GetDungeonId (sendPacket.dg_code));

		if (FunnelEvents.IsFunnelDungeon()) {
			GameStatistics.instance.SendFunnel (IXMERO.Tracking.FunnelEvents.GetFunnelDungeonName ("entered"));
		}
		
		// The GUI is told the start is complete only after stamina, events, mercenary and reward
		// state have all been updated.
		GUIManager.instance.dungeonGUIManager.OnStartGameCompleted();
	}

	// 던전 결과
	void OnGameResult(string postString, string responseString)
	{
		// The sent packet is rebuilt from the request JSON so ParseRecievePacket can pair it with
		// the response.
		Packet_GAME_RESULT sendPacket = UtilFunc.JsonDeserialize<Packet_GAME_RESULT>(postString);
		Result_GAME_RESULT result = ParseRecievePacket<Result_GAME_RESULT>(sendPacket, responseString);
		
		// The raw strings are kept because processing may happen later, in ExcuteDungeonResult,
		// which parses them again.
		dungeonPostString = postString;
		dungeonResponseString = responseString;
		
		// On a network failure the tag save and the snapshot are kept. That is the error for which
		// ExcuteDungeonResult offers the FallbackSendGameResult handler.
		if ( result.ERROR != ErrorCodes.ERROR_NOT_CONNECTED_NETWORK )
		{
			ES2.Delete(Global.tagSave);
			
			GameSnapShotSystem.instance.DestroySnapShot();
		}
		
		GameOverGUI gameOver = GUIManager.instance.GetWindow(WindowType.GameOver) as GameOverGUI;
		// Results are processed here only if the GameOver window is already waiting for them.
		// Otherwise processing waits until ExcuteDungeonResult is called.
		if ( gameOver.isExpectRefreshPacket == true )
			ExcuteDungeonResult();
	}




	// 게임 타이밍에 따른 보스던전 결과 처리
	public bool ExcuteDungeonResult()
	{
		// This re-parses the stored strings, so OnGameResult must have stored them first. They are
		// emptied after any result except a network failure.
		Packet_GAME_RESULT	sendPacket = UtilFunc.JsonDeserialize<Packet_GAME_RESULT>(dungeonPostString);
		Result_GAME_RESULT 	result = ParseRecievePacket<Result_GAME_RESULT> (sendPacket, dungeonResponseString);
		
		// 튜토리얼 던전 리스트는 비운다
		if (FriendManager.instance.isTutorialDungeonList)
			FriendManager.instance.Clear(FriendType.DungeonRecommendMercenary);
		
		// 결과 처리
		if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			// 결과 전송 실패시 다시 전송
			if (result.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
			{
				// On a network failure the message box gets FallbackSendGameResult as its handler.
				// It returns false and leaves the stored strings in place.
				AlarmManager.instance.AlarmServerMessage (result.CMD, result
					, new MessageBoxData.DelegateResultHanlder (FallbackSendGameResult));
				
				// 결과 전송 실패
				return false;
			}
			
			// Any other error still runs the bookkeeping below, so the result screen can show
			// basic data. The method then returns true.
			AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			
			// 던전 진입 키 초기화
			LordUserManager.instance.lordUser.dungeonKey = (byte)0;
			
			// 통계 데이터 갱신
			GameStatistics.instance.DungeonClear ();
			
			// 쿠쿠 에그전
			if (GameRule.instance.IsCoocooRegion (DungeonManager.instance.curRegionId))
				GameStatistics.instance.CoocooDungeon();
			
			
			// 던전 결과 게임 연출을 보여주기위한 기본 정보만 갱신
			LordUserManager.instance.dungeonServerReward.ReadyInfoOnRewardFail ();
			// Both reward objects are prepared for the failure display, with no reward applied.
			LordUserManager.instance.dungeonClientReward.ReadyInfoOnRewardFail ();
			
			// The auto flag is reset on both the error path and the reward path.
			GameConfig.instance.isUsedAuto = false;
			
			EventGenerator.instance.DungeonEvent (DungeonEvent.ReadyDungeonResultData);
			
			// The strings are emptied after an error has been handled, just as
			// ExceuteDungeonReward does on success.
			dungeonPostString = string.Empty;
			dungeonResponseString = string.Empty;
		}
		else
		{
			// 보상
			ExceuteDungeonReward (sendPacket, result, sendPacket.is_win);
		}
		
		// 결과 전송(실패 or 완료)
		return true;
	}
	
	// 인피니티 보스던전 클리어 리스트
	void OnGetInfinityDungeonClear(string postString, string responseString)
	{
		Packet_INFINITY_CLEAR_LIST sendPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_CLEAR_LIST>(postString);
		Result_INFINITY_CLEAR_LIST result = ParseRecievePacket<Result_INFINITY_CLEAR_LIST> (sendPacket, responseString);
		
		if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			// The server error is shown before login continues, as the existing comment below
			// describes.
			AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			
			// During login it goes on even when this request fails, so the clear list
			// must not block login.
			if (GameApp.instance.gameSceneType == GameApp.GameSceneType.Login)
				networkContentHelper.ProcessLogin();
			
			return;
		}
		
		// 기존 정보 삭제
		DungeonInfinityManager.instance.ClearInfinityClearRecord ();
		
		// The records are rebuilt from scratch, and entries whose yymm differs from the manager's
		// current yymm are skipped. So only the current month's clears remain.
		foreach (InfinityClear table in result.clear_list)
		{
			if (table.yymm != DungeonInfinityManager.instance.yymm)
			continue;
			
			DungeonInfinityManager.instance.AddDungeonClear (table);
		}
		
		// During login the next login step runs. In other scenes the clear-list update event is
		// raised instead.
		if (GameApp.instance.gameSceneType == GameApp.GameSceneType.Login)
			networkContentHelper.ProcessLogin();
		else
			EventGenerator.instance.UpdateInfinityDungeonEvent (InfinityDungeonEvent.UpdateClearList, true);
	}

	// 인피니티 던전 프리스트
	void OnInfinityDungeonList(string postString, string responseString)
	{
		Packet_GET_INFINITY_LIST sendPacket = UtilFunc.JsonDeserialize<Packet_GET_INFINITY_LIST>(postString);
		Result_GET_INFINITY_LIST result = ParseRecievePacket<Result_GET_INFINITY_LIST> (sendPacket, responseString);
		
		// The new-season flag is reset on every response, including failed ones, because this
		// happens before the error check.
		DungeonInfinityManager.instance.isShowNewSeason = false;
		
		if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			
			// 인피니티 던전은 Cache를 삭제하면 안된다 (Player가 필요로함)
			EventGenerator.instance.UpdateInfinityDungeonEvent (InfinityDungeonEvent.EnterPreventByNotUpdate, true);
			return;
		}
		
		// The old yymm is compared with the new one before it is overwritten, so the schedule
		// event fires only when the month changes.
		if (DungeonInfinityManager.instance.yymm != result.yymm)
		{
			EventGenerator.instance.UpdateInfinityDungeonEvent (InfinityDungeonEvent.UpdateScheduleData, true);
		}
		
		// 년 월
		DungeonInfinityManager.instance.yymm = result.yymm;
		
		// Only the last two decimal digits are kept for comparison with stageMonth. For example,
		// 1203 % 100 gives 3.
		int yymm = result.yymm % 100;
		
		// SERVER INFINITY STAGE LIST
		int infinityStageCount = 0;
		
		if (result.system_infinity_stage != null)
		{
			// Each local schedule row for this month is matched with the server stage that has the
			// same dungeon id (dg_code read as hex) and overwritten from it. Rows with no matching
			// server stage keep their old values.
			foreach (InfinityDungeonSchedule data in InfinityDungeonScheduleManager.instance.data)
			{
				if (data.stageMonth != yymm) continue;
				
				foreach (InfinityStage s in result.system_infinity_stage)
				{
					int dgId = DataFunc.ConvertHexU32(s.dg_code);
					
					if (data.dgId != dgId) continue;
					
					data.stageMonth = (byte)s.stage_month;
					data.dgId = dgId;
					data.stageId = DataFunc.ConvertHexU32(s.stage_id);
					// Server fields that Global.IsInvalidValue rejects become 0. The others are
					// cast to byte where the field is a byte.
					data.endTurn =  Global.IsInvalidValue(s.end_turn) ? (byte)0 : (byte)s.end_turn;
					data.extraLevel = Global.IsInvalidValue(s.extra_level) ? 0 : s.extra_level;
					data.extraSkillLevel = Global.IsInvalidValue(s.extra_skill_level) ? (byte)0 : (byte)s.extra_skill_level;
					data.monsterFirstTurn = (byte)s.monster_first_turn;

				}
			}
		}
		
		// The schedule is saved before the is_update check, so it is saved even when the list
		// itself has no update.
		DungeonInfinityManager.instance.SaveInfinityDungeonSchedule ();

		// 해당 달에 리스트의 업데이트가 없는 경우
		if (result.is_update == false)
		{
			// With no update, VerificationInfinityDungeon decides what happens. Either the cached
			// data is used, or the local cache is cleared and entry is blocked.
			if (DungeonInfinityManager.instance.VerificationInfinityDungeon())
			{
				EventGenerator.instance.UpdateInfinityDungeonEvent(InfinityDungeonEvent.UpdateInifnityData, true);
			}
			else
			{
				DungeonInfinityManager.instance.ClearLocalCache();
				EventGenerator.instance.UpdateInfinityDungeonEvent(InfinityDungeonEvent.EnterPreventByNotUpdate, true);
			}
			return;
		}
		
		// 시스템 리스트 ID
		DungeonInfinityManager.instance.infinityDungeonSystemListVersion = result.system_infinity_update_idx;
		
		// SERVER INFINITY DATA LIST
		if (result.system_infinity_data != null)
		{
			// Server and client counts must match exactly. On a mismatch entry is blocked and
			// nothing is saved.
			int clientTotalCount = InfinityDungeonDataManager.instance.data.Length;
			int serverTotalCount = result.system_infinity_data.Count;
			
			if (clientTotalCount != serverTotalCount) 
			{
				EventGenerator.instance.UpdateInfinityDungeonEvent(InfinityDungeonEvent.EnterPreventByNotUpdate, true);
				return;
			}
			
			// Rows are written by position: the n-th server entry overwrites the n-th local row,
			// with infinityStageCount as the index starting at 0.
			foreach (InfinityData i in result.system_infinity_data)
			{
				InfinityDungeonData data = InfinityDungeonDataManager.instance.data[infinityStageCount];
				
				data.stageId = DataFunc.ConvertHexU32(i.stage_id);

				data.mapPrefeb = i.map_prefeb;
				data.miNo = (byte)i.mi_no;

				infinityStageCount++;
			}
		}
		
		// The data is saved and the update event raised even when system_infinity_data is null.
		DungeonInfinityManager.instance.SaveInfinityDungeonData ();
		
		EventGenerator.instance.UpdateInfinityDungeonEvent(
			InfinityDungeonEvent.UpdateInifnityData, true);
	}

	// 인피니티 던전 시작
	void OnInfinityDungeonStartGame(string postString, string responseString)
	{
		Packet_INFINITY_START_GAME sendPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_START_GAME>(postString);
		Result_INFINITY_START_GAME result = ParseRecievePacket<Result_INFINITY_START_GAME> (sendPacket, responseString);
		
		if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			// A month mismatch blocks entry without a message box. Every other error shows the
			// server message.
			if (result.ERROR == ErrorCodes.ERROR_INFINITY_NOT_MATCH_MONTH)
			{
				EventGenerator.instance.UpdateInfinityDungeonEvent (InfinityDungeonEvent.EnterPreventByNotUpdate, true);
			}
			else
			{
				AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			}
			
			return;
		}
		
		// The shared start handler is called only on success.
		OnStartGameWithFriend(sendPacket, result);
	}

	// 인피니티 던전 2차
	void OnInfinityDungeonStartGame2nd(string postString, string responseString)
	{
		Packet_INFINITY_START_GAME_2ND sendPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_START_GAME_2ND>(postString);
		Result_INFINITY_START_GAME_2ND result = ParseRecievePacket<Result_INFINITY_START_GAME_2ND> (sendPacket, responseString);
		
		if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			// The dungeon key is reset on failure only when the current dungeon's type is a
			// scenario type.
			if (GameRule.instance.IsScenarioDungeonType((DungeonType)DungeonManager.instance.curDungeon.dgType))
				// 던전 진입 키 초기화
				LordUserManager.instance.lordUser.dungeonKey = (byte)0;
			
			// As in the first-stage handler, a month mismatch blocks entry silently and other
			// errors show the server message.
			if (result.ERROR == ErrorCodes.ERROR_INFINITY_NOT_MATCH_MONTH)
			{
				EventGenerator.instance.UpdateInfinityDungeonEvent (InfinityDungeonEvent.EnterPreventByNotUpdate, true);
			}
			else
			{
				AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			}
			return;
		}
		
		// The game flag is cleared before the shared second-stage handler runs.
		DungeonInfinityManager.instance.ClearGameFlag();
		
		OnStartGame2ndWithFriend(sendPacket, result);
	}

	// 인피니티 던전 결과
	void OnInfinityDungeonGameReulst(string postString, string responseString)
	{
		Packet_INFINITY_RESULT_GAME sendPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_RESULT_GAME>(postString);
		// The infinity result is parsed into the same Result_GAME_RESULT type as a normal dungeon
		// result.
		Result_GAME_RESULT result = ParseRecievePacket<Result_GAME_RESULT> (sendPacket, responseString);
		
		// As in OnGameResult, the strings are stored for ExcuteInfinityDungeonGameResult, which
		// may run later.
		dungeonPostString = postString;
		dungeonResponseString = responseString;
		
		if (result.ERROR != ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
		{
			ES2.Delete(Global.tagSave);
			
			GameSnapShotSystem.instance.DestroySnapShot();
		}
		
		GameOverGUI gameOver = GUIManager.instance.GetWindow(WindowType.GameOver) as GameOverGUI;
		// Processing is deferred unless the GameOver window is waiting for the packet.
		if (gameOver.isExpectRefreshPacket == true)
			ExcuteInfinityDungeonGameResult();
	}
	
	// 게임 결과 보상
	void ExceuteDungeonReward(Packet_GAME_RESULT_BASE sendPacket, Result_GAME_RESULT result, bool isWin)
	{
		// Shared state is gathered first. lordData still holds the values from before this result,
		// which the deltas below rely on.
		LordUser lordUser = LordUserManager.instance.lordUser;
		LordData lordData = LordUserManager.instance.lordData;
		DungeonClientReward dungeonClientReward = LordUserManager.instance.dungeonClientReward;
		DungeonServerReward dungeonServerReward = LordUserManager.instance.dungeonServerReward;
		
		RegionData regionData = DungeonManager.instance.curRegion;
		// regionType decides between the infinity path and the normal path for rewards and clear
		// records.
		RegionType regionType = (RegionType)regionData.regionType;
		
		// 던전 진입 키 초기화
		lordUser.dungeonKey = (byte)0;
		
		// 통계 데이터 갱신
		GameStatistics.instance.DungeonClear ();
		
		// 쿠쿠 에그전
		if (GameRule.instance.IsCoocooRegion (DungeonManager.instance.curRegionId))
			GameStatistics.instance.CoocooDungeon();
		
		// 기본 보상 초기화
		GUIManager.instance.rewardManager.Init ();
		
		// 영주 보상
		LordInfo lordInfo = result.lord_info;
		// 무한이 아닌경우 결과창 표시를 한다
		if (regionType != RegionType.InfinityDungeon && lordInfo != null)
		{
			// Infinity dungeons show no level-up screen. The old level comes from lordData, and
			// the new level from lord_info.
			GUIManager.instance.rewardManager.LordLevelUpReward(lordData.lordLevel, lordInfo.lord_level, lordInfo.max_stamina
			                                                    , lordInfo.bt_lord_point, lordInfo.ut_lord_point);
		}
		
		if (lordInfo != null)
		{
			// The deltas are taken before UpdateServerData overwrites lordData, so this call must
			// stay above it. For example, level 10 to 12 passes 2. Lord EXP and gold from the
			// client reward are passed only on a win.
			dungeonServerReward.DungeonLordReward((byte)(lordInfo.lord_level - lordData.lordLevel)
			                                    , lordInfo.bt_lord_point - lordData.battlePoint, lordInfo.ut_lord_point - lordData.supportPoint
			                                    , (isWin) ? dungeonClientReward.dungeonRewardLordEXP : 0, (isWin) ? dungeonClientReward.dungeonRewardGold : 0, 0
			                                    , result.return_stamina);
			
			// Cash is captured before the update, so any change can be reported after it.
			int beforeCash = lordUser.cash;

			// Each currency stat is sent only when the server field is valid. The value sent is
			// the server amount minus the current local amount.
			if ( Global.IsValidValue(lordInfo.gold) )
			{
                GameStatistics.instance.Gold("challenge", lordInfo.gold - lordUser.gold, "complete_challenge"
											, PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
            }

			if ( Global.IsValidValue(lordInfo.manastone) )
			{
				GameStatistics.instance.Manastone("challenge", lordInfo.manastone - lordUser.manaStone, "complete_challenge"
										, PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
			}
			
			if ( Global.IsValidValue(lordInfo.coin) )
			{
				GameStatistics.instance.Coin("challenge", lordInfo.coin - lordUser.coin, "complete_challenge"
						, PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
			}
						

			if ( Global.IsValidValue(lordInfo.friendship_point) )
			{
				GameStatistics.instance.Friendship("challenge", lordInfo.friendship_point - lordUser.friendShipPoint, "complete_challenge"
					, PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
			}
			// 로드 업데이트
			LordFlag flag = LordUserManager.instance.UpdateServerData(lordInfo, true, true);
			// The flag returned by the update tells listeners which lord fields changed.
			EventGenerator.instance.UpdateLordInfo(flag, LordFlagParameter.None);

			// purchase 카테고리
			// 결제
			if(lordUser.cash - beforeCash != 0){
				// Cash changes are reported only when the difference is non-zero.
				GameStatistics.instance.SkullsFree("challenge", (lordUser.cash - beforeCash), "complete_challenge"
						, PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
			}
		}
		
		// 크리쳐 경험치 보상
		if (result.crs_exp_result != null)
		{
			// heroEXP stays 0 on a loss and in infinity dungeons. There, creature EXP comes only
			// from the server values.
			int heroEXP = 0;			
			// 무한 보스던전은 크리쳐 경험치를 따로 받아 처리한다
			if (regionType != RegionType.InfinityDungeon && isWin)
			{
				heroEXP = dungeonClientReward.dungeonRewardHeroEXP;
			}
			
			// 크리쳐 경험치 보상
			foreach (GetCreatureExp crs in result.crs_exp_result)
			{
				// A creature entry with an error shows a message and is skipped, and the other
				// creatures are still processed.
				if ((int)crs.ERROR != 0)
				{
					AlarmManager.instance.AlarmServerMessage (result.CMD, crs.ERROR
					                                          , string.Empty, null);
					continue;
				}
				
				// The local creature is looked up by crs_idx to supply its grade for the reward.
				InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(crs.crs_idx);
				
				// 보상
				dungeonServerReward.RewardCreatureStatus (crs.crs_idx, creature.grade, crs.now_exp, crs.now_level, heroEXP);
			}
		}
		
		// 횟수 정보
		if (result.daily_count != null)
		{
			foreach (DailyCountInfo table in result.daily_count)
			{
				// RegionClear codes are read as hex region ids and passed to that region's clear
				// counter. DungeonClear goes to the dungeon manager.
				switch (table.daily_type)
				{
				case LimitCountType.RegionClear :
					{
						int regionId = DataFunc.ConvertHexU32 (table.daily_code);
						RegionClear regionClear = DungeonManager.instance.GetRegionClear(regionId);
						regionClear.UpdateRegionClearCount (table);
						break;
					}
				case LimitCountType.DungeonClear :
					DungeonManager.instance.UpdateDungeonClear (table);
					break;
				default :
					LimitCountManager.instance.GetLimitCountInfo(table.daily_type, DataFunc.ConvertHexU32(table.daily_code));
					break;
				}
			}
		}
		// 던전 결과가 승리인 경우
		DungeonData dungeonData = DungeonManager.instance.curDungeon;
		int dungeonId = dungeonData.dgId;
		
		if (isWin) 
		{
			bool firstClear = false; // 초회보상
			
			// 무한던전일 경우
			if (regionType == RegionType.InfinityDungeon)
			{
				// In an infinity dungeon a win counts as a first clear only when no clear record
				// exists. A record is then added with the dungeon id as uppercase hex, for example
				// 255 becomes "FF".
				DungeonClear clear = DungeonInfinityManager.instance.GetDungeonClear(dungeonId);
				
				if (clear != null)
				{
					// 신규 갱신 정보가 없다
				}
				else
				{
					firstClear = true;
					
					InfinityClear infinityClear = new InfinityClear ();
					infinityClear.dg_code = dungeonId.ToString("X");
					DungeonInfinityManager.instance.AddDungeonClear (infinityClear);
				}
			}
			else
			{
				// 점수
				int dungeonScore = (int)sendPacket.clear_stage.score;
				// The score and grade come from the sent packet's clear_stage, not from the server
				// response.
				int scoreGrade = (int)sendPacket.clear_stage.score_type;
				
				LordUserManager.instance.dungeonServerReward.scoreType = (ScoreGradeType)(byte)scoreGrade;
				
				bool scoreGradeUp = false;
				
				// 클리어 정보 초회 보상이 있거나 전체 클리어 한 던전인 경우 인지
				// 스테이지 refresh 인 경우에는 초회 보상을 받지 못한다.
				if (result.first_clear_reward != null && result.first_clear_reward.is_first_clear)
				{
					firstClear = true;
				}
				
				// The merge keeps the higher score and the smaller grade value. If the new grade
				// is smaller, it is kept and region clear data is recomputed. If not, the stored
				// grade stays.
				DungeonClear clearData = DungeonManager.instance.GetDungeonClear(dungeonId);
				if (clearData != null)
				{
					dungeonScore = clearData.dungeonScore > dungeonScore ? clearData.dungeonScore : dungeonScore;
					// 클리어 정보와 비교해서 하위 점수라면..서버는 현재 최대 점수를 갱신한다.
					if (scoreGrade < clearData.scoreGrade)
					{
						// 점수가 하락한 경우 & 전체 클리어 점수를 갱신하지 않기 때문에 갱신 해준다.
						// 예) 지역 1 화염산 1층 (622) [B -> C]를 받아 왔을 경우
						// RegionClear 의 재정비 필요 [62000001 + 600(옵션A고유값) = 62000601 ]
						scoreGradeUp = true; 
						
					}
					else
					{
						scoreGrade = clearData.scoreGrade;
					}
				}
				else
				{
					// With no clear record yet, new dungeons are unlocked. In LostIsland or
					// DailyDungeon regions only the next route dungeon is unlocked, and only if it
					// is in the same region. The dungeons that open those menus unlock the first
					// dungeons of their group.
					int advancedMenuId = GameRule.GetDungeonIDAsOpenMenu(MenuLockType.LostIsland);
					int dalyDungeonMenuId = GameRule.GetDungeonIDAsOpenMenu(MenuLockType.DailyDungeon);

					if (regionType == RegionType.LostIsland || regionType == RegionType.DailyDungeon)
					{
						RouteData route = RouteDataManager.GetRouteAtDungeonId(dungeonId);
						int nextDungeonId = route.nextdgId;

						// 샌드박스는 지역 구분이 없다
						DungeonData nextDungeonData = DungeonDataManager.GetData(nextDungeonId);
						// A missing next dungeon, or one in another region, unlocks nothing.
						if (nextDungeonData != null && nextDungeonData.regionId == dungeonData.regionId)
						{
						DungeonManager.instance.SaveNewDungeon(nextDungeonId);
						}
					}
					else if (dungeonId == advancedMenuId)
					{
						List<int> newDungeons = DungeonManager.instance.GetFirstDungeonsAsRegionGroup (RegionType.LostIsland);
						
						for (int i=0; i < newDungeons.Count; i++) {
							DungeonManager.instance.SaveNewDungeon (newDungeons [i]);
						}
						newDungeons.Clear ();
					}
					else if (dungeonId == dalyDungeonMenuId)
					{
						List<int> newDungeons = DungeonManager.instance.GetFirstDungeonsAsRegionGroup (RegionType.DailyDungeon);
						
						for (int i=0; i < newDungeons.Count; i++) {
							DungeonManager.instance.SaveNewDungeon (newDungeons [i]);
						}
						newDungeons.Clear ();
					}
				}
				
				// The merged score and grade are written back through UpdateDungeonClear.
				ClearStageInfo clearStage = new ClearStageInfo (dungeonId);
				
				clearStage.score = dungeonScore;
				clearStage.score_type = scoreGrade;
				
				DungeonClear clear = DungeonManager.instance.UpdateDungeonClear (clearStage);
				// Region clear data is rebuilt only when the grade dropped or this was a first
				// clear.
				if (scoreGradeUp || firstClear)
				{
					DungeonManager.instance.UpdateRegionClearData (DungeonManager.instance.curRegionId);
				}
				
			}
			
			// 이벤트 갱신 (마지막 클리어한 던전)
			EventGenerator.instance.UpdateDungeonClear (dungeonId, firstClear);
			
			// 던전 첫 클리어 보상
			FirstClearReward_forResult firstClearReward = result.first_clear_reward;
			
			// The reward is passed whenever the object exists, and its is_first_clear value
			// travels with it.
			if (firstClearReward != null)
			{
				dungeonServerReward.RewardFirstClear (
					firstClearReward.is_first_clear, firstClearReward.reward_gold, firstClearReward.reward_jewelry, firstClearReward.reward_manastone, firstClearReward.reward_lord_exp, 0
					, (RecruitType)firstClearReward.recruit_type, firstClearReward.reward_creature, firstClearReward.reward_equipment, firstClearReward.reward_monster, firstClearReward.reward_item
					, firstClearReward.reward_gacha, firstClearReward.reward_gacha_set, firstClearReward.reward_gene);
				
				// 첫 클리어 보상을 받았다면 DungeonClear alram 데이터를 갱신 시켜준다.
				EventGenerator.instance.UpdateDungeonClearAlram ((DungeonType)dungeonData.dgType);
			}
			
			// 획득한 마수
			if (result.mon_reward_result != null)
			{
				foreach (MonsterInfo monster in result.mon_reward_result)
				{
					// Each monster is added to the inventory, marked as newly obtained and added
					// to the result reward.
					InventoryMonsterData data = new InventoryMonsterData (monster);
					InventoryMonsterManager.instance.AddItem (data);
					InventoryMonsterManager.instance.SaveNewCreatureOptain (data.instanceId);
					
					dungeonServerReward.RewardNewCreature (data);
					
					// 마수 수급 이벤트
					GameStatistics.instance.OptainMonster ("challenge", monster, null);
					
				}
			}

			
			// 획득한 장비
			if (result.equip_reward_result != null)
			{
				foreach (EquipmentInfo equipInfo in result.equip_reward_result)
				{
					InventoryEquipmentData data = new InventoryEquipmentData (equipInfo);
					
					InventoryEquipmentManager.instance.AddItem (data);
					InventoryEquipmentManager.instance.SaveNewEquipmentOptain(data.instanceId);
					
					dungeonServerReward.RewardNewEquipment (data);
					
					// 장비 수급 이벤트
					GameStatistics.instance.OptainEquipment ("challenge", equipInfo, null);
					
					// 이벤트 갱신
					EquipQuality quailty = (EquipQuality)data.data.quality;
					// Only Legend quality equipment raises the drop event.
					if (quailty == EquipQuality.Legend)
						EventGenerator.instance.UpdateEquipGoodsGet (EquipGoodsGetType.Drop, data.instanceId, -1);
				}
			}
			
			// 오픈한 장비
			if (result.equip_books != null)
			{
				foreach (EquipBook t in result.equip_books)
				{
					// Book entries are added one by one and saved once after the loop.
					EquipmentDictionaryManager.instance.AddEquipmentDataID(t.equip_code, t.book_idx);
				}
				
				EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
			}


			// 보상 채집
			if (result.item_reward_result != null)
			{
				foreach (ItemInfo item in result.item_reward_result)
				{
					InventoryItemData itemData = null;
					// item_count is the new total, so the current count is subtracted to get the
					// gain. For example, 5 held and 8 from the server gives 3. This must happen
					// before UpdateItem replaces the count.
					int itemCount = item.item_count;
					
					itemData = InventoryItemManager.instance.GetItem (item.item_idx);
					if (itemData != null)
					{
						// 증가량
						itemCount -= itemData.count;
					}
					
					itemData = InventoryItemManager.instance.UpdateItem(item);
			
					dungeonServerReward.RewardNewItem(itemData, itemCount);
				}
			}
			
			if (result.gene_reward_result != null)
			{
				foreach (GeneInfo geneInfo in result.gene_reward_result)
				{
					dungeonServerReward.RewardGene (geneInfo, "challenge", "complete_challenge", PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId));
				}
			}

			if (result.gene_reward_creature != null)
			{
				foreach (CreatureInfo creatureInfo in result.gene_reward_creature)
				{
					// Null entries in the gene creature list are skipped.
					if(creatureInfo == null) continue;

					InventoryCreatureData data = new InventoryCreatureData(creatureInfo, LordType.User);
					
					InventoryCreatureManager.instance.AddItem(data);
					
					dungeonServerReward.RewardGeneCreature(data);
					
					// 크리쳐 수급 이벤트
					GameStatistics.instance.OptainCreature("challenge", data, null);
					
				}
			}
			
			// 던전 등급 정산 순위 정보 갱신
			dungeonServerReward.AlignDungeonScoreGradeReward ();
			
			// 쿠쿠크 상자 정보 갱신
			if (result.coocoobox_reward != null && result.coocoobox_reward.reward_type != ServerResourceType.None)
			{
				// A box with reward type None is ignored. A Gacha box also sets the check-mail
				// flag and the mail notify.
				dungeonServerReward.coocooBoxReward = new ScoreGradeReward (result.coocoobox_reward);
				dungeonServerReward.SetRewardAddtionalData(dungeonServerReward.coocooBoxReward);
				
				if (dungeonServerReward.coocooBoxReward.rewardType == RewardType.Gacha)
				{
					LordUserManager.instance.dungeonServerReward.isNeedShowCheckMailMessageBox = true;
					EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewRewardGet, true);
				}
			}
			
			// 이벤트 코인
			if (dungeonClientReward.eventCoinCode > 0)
			{
				// The count defaults to the client count clamped at 0, for example -2 becomes 0.
				// If AddEventCoin returns true, the raw count is used.
				int rewardEventCoin = Math.Max(dungeonClientReward.eventCoinCount, 0);
				if (lordUser.AddEventCoin(dungeonClientReward.eventCoinCode, dungeonClientReward.eventCoinCount
					, "challenge", PrefixUtil.GetDungeonId(DungeonManager.instance.curDungeonId), "complete_challenge"))
				{
					rewardEventCoin = dungeonClientReward.eventCoinCount;
				}
				
				dungeonServerReward.rewardEventCoin = rewardEventCoin;
			}
			
			// During repeat play each win adds one clear, the dungeon's stamina cost and this
			// run's rewards to the totals.
			if (RepeatPlayManager.instance.isRepeating)
			{
				RepeatPlayManager.instance.clearCount++;
				RepeatPlayManager.instance.accmulateCostStamina += dungeonData.costStamina;
				
				RepeatPlayManager.instance.AddReward(dungeonServerReward);
			}

			// NPA MAT
			if(firstClear && dungeonId == 1048624)
			{
				// These tracking events fire only on the first clear of these two specific dungeon
				// ids.
				MATManager.instance.MeasureEvent(MATManager.MATMeasureType.TutorialComplete, npaUserCode);
				NPA.NPAccount.Instance.FBLogEvent(MATManager.MATMeasureType.TutorialComplete.ToString());
			}
			else if(firstClear && dungeonId == 1056832)
			{
				MATManager.instance.MeasureEvent(MATManager.MATMeasureType.ClearedDungeon_2_4, npaUserCode, lordData.lordLevel);
			}

		}
		else if (regionType != RegionType.InfinityDungeon && regionType != RegionType.GuildRaid) //던전 결과가 패배인 경우
		{
			// 무한이 아닐 경우만 저장한다
			DungeonClear clear = DungeonManager.instance.GetDungeonClear(dungeonId);
			// On a loss a fail record is added only when the dungeon has no clear record, so an
			// earlier clear is never replaced.
			if (clear == null)
				DungeonManager.instance.AddDungeonClearFail (new ClearStageInfo (dungeonId));
		}
		
		
		// 일일 업적
		if (result.daily_achieve)
		{
			// The hex achievement code is converted and the achievement queued for a system
			// notification.
			SystemNotificationManager.instance.Enqueue (AchievementManager.instance.SetAchievementToSubjected (DataFunc.ConvertHexU32(result.daily_achieve_code)));
		}
		
		// 영구 업적
		if (result.permanent_achieve_arr != null)
		{
			foreach (PermanentAchieve table in result.permanent_achieve_arr)
			{
				// Only entries flagged permanent_achieve are queued.
				if (table.permanent_achieve)
				{
					SystemNotificationManager.instance.Enqueue (AchievementManager.instance.SetAchievementToSubjected (DataFunc.ConvertHexU32(table.acv_permanent_code)));
				}
			}
		}
		
		GameConfig.instance.isUsedAuto = false;
		
		// 전투 후 이벤트
		ChallengeStatEvent.SendEventsForActiveCreatures ();
		
		// The end event reports 1 for a win and -1 for a loss, with the sent score and combat
		// power values.
		ChallengeEvent.SendChallengeEndEvent (PrefixUtil.GetDungeonId(dungeonId)
											, isWin == true? 1 : -1
											, sendPacket.clear_stage.score
											, GameRule.GetCombatPower(BattleManager.instance.tagManager.mercenaryCreatureData)
											, AttackTeamManager.instance.GetTeamCombatPower()
											, dungeonData.combatpower);

		// The result-ready event fires only after every reward and record update is done.
		EventGenerator.instance.DungeonEvent (DungeonEvent.ReadyDungeonResultData);
		
		// The stored strings are emptied, so a later call to the Excute methods would parse empty
		// strings.
		dungeonPostString = string.Empty;
		dungeonResponseString = string.Empty;
	}
	
	// 타이밍에 따른 인피니티 던전 결과 처리
	public bool ExcuteInfinityDungeonGameResult()
	{
		Packet_INFINITY_RESULT_GAME	sendPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_RESULT_GAME>(dungeonPostString);
		Result_GAME_RESULT result = ParseRecievePacket<Result_GAME_RESULT> (sendPacket, dungeonResponseString);
		
		// A network failure offers FallbackSendReqInfinityDungeonResult and returns false. Unlike
		// ExcuteDungeonResult, other errors also return false and skip all bookkeeping.
		if (result.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
		{
			AlarmManager.instance.AlarmServerMessage (result.CMD, result
				, new MessageBoxData.DelegateResultHanlder (FallbackSendReqInfinityDungeonResult));
			
			// 결과 전송 실패
			return false;
		}
		else if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			return false;
		}
		
		// 시간이 넘어간 경우 더이상 다음 인피니티 보스던전에 입장 하지 못 하도록 처리
		if (result.dungeon_yymm != result.server_yymm)
		{
			// When the result's month differs from the server's month, entry to the next infinity
			// dungeon is blocked.
			DungeonInfinityManager.instance.canEtnerNextDungeon = false;
		}

		// is_win is numeric here, and any value above 0 counts as a win.
		bool iswin = sendPacket.is_win > 0?  true : false;
		ExceuteDungeonReward (sendPacket, result, iswin);
		return true;
	}
	
	// 인피니티 보스던전 랭킹 정보 요청
	void OnInfinityDungeonRanking(string postString, string responseString)
	{
		Packet_INFINITY_RANK_LIST sendPacket = UtilFunc.JsonDeserialize<Packet_INFINITY_RANK_LIST>(postString);
		Result_INFINITY_RANK_LIST result = ParseRecievePacket<Result_INFINITY_RANK_LIST>(sendPacket, responseString);
		
		if (result.ERROR != ErrorCodes.ERROR_NONE)
		{
			AlarmManager.instance.AlarmServerMessage (result.CMD, result);
			return;
		}
		
		if (result.rank_user_list != null)
		{
			DungeonInfinityLevelType level = (DungeonInfinityLevelType)result.req_type;
			
			foreach (InfinityRankInfo info in result.rank_user_list)
			{
				// The rank is raised by one on the received object before it is stored. For
				// example, a server rank of 0 becomes 1.
				info.rank++;
				
				// Entries are matched by level and friend_idx. An existing one is updated and a
				// new one is added.
				DungeonInfinityRankInfo rankInfo = DungeonInfinityRankingManager.instance.GetUserRankInfo(level, info.friend_idx);
				if (rankInfo != null)
				{
					// 기존 정보 갱신
					rankInfo.Update(info);
				}
				else
				{
					// 신규 추가
					DungeonInfinityRankingManager.instance.AddUserRankInfo(level, new DungeonInfinityRankInfo(info));
				}
			}
				
			// The list is sorted once, after all entries are merged.
			DungeonInfinityRankingManager.instance.SortAndSCR(level);
		}
		
		// The ranking event fires even when rank_user_list is null.
		EventGenerator.instance.UpdateInfinityDungeonEvent (InfinityDungeonEvent.RankingRequest, true);
	}
}
