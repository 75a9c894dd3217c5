/*
 * Server response handlers for the lobby login sequence and for the dungeon start requests. Each
 * handler gets the JSON it posted and the raw reply, turns the post back into its request type,
 * and passes both to ParseRecievePacket to get a typed result. A result whose ERROR is not OK is
 * shown through AlarmServerMessage and ends the handler early; otherwise the data goes into the
 * singleton managers. Most login handlers call networkContentHelper.ProcessLogin on both the
 * success and error paths, and some call it only when the scene is Lobby, raising EventGenerator
 * updates instead in other scenes. Starting a dungeon takes two round trips: OnStartGame hands off
 * to OnStartGameWithFriend, which either opens the mercenary window or sends the second request,
 * and OnStartGame2nd handles that reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NxJson;
using Ionic;
using Ionic.Zlib;

using Protocol;

using IXMERO;

using NPA;
using Core;

// 네트웍 매니져: 서버로 보내는 응답에대한 핸들러
public partial class NetworkManager : MonoBehaviour
{
    //********************************************************
    // Lord
    //********************************************************

    // 유저 정보 얻기
    private void OnGetMyInfo(string postString, string responseString)
    {
        // The global packet lock flag is cleared while the user snapshot is applied, and set back
        // to true only at the end, after RequestLobbyPacket has been issued.
        PacketLockManager.instance.isAllPacketLock = false;

        Packet_GET_MY_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_INFO>(postString);
        // ParseRecievePacket needs both the deserialized request and the reply text, and returns
        // the reply as the typed result checked below.
        Result_GET_MY_INFO result = ParseRecievePacket<Result_GET_MY_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            // Unlike the other login handlers, this error path does not call ProcessLogin, so any
            // further lobby packets from this handler are never requested.
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // These three format checks run only after a successful reply and before any user state
        // below is filled in.
        GameSnapShotSystem.EnsureNewFileFormat();
        PackageShopManager.EnsureNewFileFormat();
        DimensionBreakManager.EnsureNewFileFormat();

        // 유저 정보 처리
        LordUser user = LordUserManager.instance.lordUser;
        LordData data = LordUserManager.instance.lordData;

        user.myWord = result.line;
        // The mastery container is created here, ahead of OnGetMyMasteryInfo, which writes each
        // active mastery into this same lordMasteryPower object.
        data.lordMasteryPower.Create();

        // Passes the server's lord info with both boolean options false; OnResetMastery makes the
        // same call with the third argument true and forwards the returned flag to UpdateLordInfo.
        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.my_info, false, false);
        ExpeditionManager.instance.mercenaryID = result.hired_soldier_idx;

        ShopManager.instance.monthTier = result.total_tier_info.month_tier;
        ShopManager.instance.totalTier = result.total_tier_info.total_tier;

        // The event coin block is optional in the reply, and the coin is set only when it is
        // present.
        if (result.event_coin != null)
        {
            user.SetEventCoin(result.event_coin.ecoin_code, result.event_coin.ecoin_count);
        }

        // 메뉴 노티파이
        GUIManager.instance.menuNotifyManager.Create();

        // 유전자 정보 저장
        GeneDataManager.instance.Create();
        // GeneDataManager.Create has already run, so it runs even when the reply carries no gene
        // list, and each listed gene is then applied through UpdateGene.
        if (result.gene_list != null)
        {
            foreach (GeneInfo info in result.gene_list)
            {
                GeneDataManager.instance.UpdateGene(info);
            }
        }

        // 일일 카운트 저장
        if (result.daily_count != null )
        {
            foreach (DailyCountInfo info in result.daily_count)
            {
                // Each daily count entry from the server is registered as its own limit count.
                LimitCountManager.instance.AddLimitCount(info);
            }
        }
        
        //패키지 리스트 구매한 목록 처리
        if(result.shop_buy_count_list != null)
        {
            foreach(ShopBuyCount info in result.shop_buy_count_list)
            {
                // Only shop_code is read from each purchase entry, marking that shop item as
                // already bought once.
                ShopManager.instance.AddFirstPurchase(info.shop_code);
            }
        }

        // 휴면 계정 출석 정보 처리
        string key = string.Empty;
        // The three attendance blocks share one pattern, with -1 meaning the count is not yet
        // known. A -1 field is filled from the local ES2 file if one exists, and any value other
        // than -1 is written back. For example, a field at -1 with a saved 3 becomes 3 and 3 is
        // saved again; with no file it stays -1 and nothing is written.
        key = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "shorttermdormantattendanceinfo");
        if (user.shortTermTargetAttendanceCheckCount == -1)
        {
            user.shortTermTargetAttendanceCheckCount = (ES2.Exists(key)) ? ES2.Load<int>(key) : -1;
        }
        if (user.shortTermTargetAttendanceCheckCount != -1)
        {
            ES2.Save<int>(user.shortTermTargetAttendanceCheckCount, key);
        }

        // 단기 출석 정보 처리
        key = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "shorttermattendanceinfo");
        // Same load-if-unknown, save-if-known rule as above, for the short-term attendance count
        // and its own save key.
        if (user.shortTermAttendanceCheckCount == -1)
        {
            user.shortTermAttendanceCheckCount = (ES2.Exists(key)) ? ES2.Load<int>(key) : -1;
        }
        if (user.shortTermAttendanceCheckCount != -1)
        {
            ES2.Save<int>(user.shortTermAttendanceCheckCount, key);
        }

        // 출석 정보 처리
        key = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "attendanceInfo");
        // Same rule again, for the regular attendance count.
        if (user.attendanceCheckCount == -1)
        {
            user.attendanceCheckCount = (ES2.Exists(key)) ? ES2.Load<int>(key) : -1;
        }
        if (user.attendanceCheckCount != -1)
        {
            ES2.Save<int>(user.attendanceCheckCount, key);
        }

        // 남은 시간 처리
        GameScheduler.instance.leftTimeToUpdateDailyData = result.left_seconds;
        // Both scheduler countdowns start from the same left_seconds value sent by the server.
        GameScheduler.instance.leftTimeToMidnightInULT = result.left_seconds;
        EventManager.instance.midnightOffsetMinute = result.midnight_add_minutes;
        // DateTime.MinValue is the default for a missing value, so the login time and the derived
        // start second are updated only when the server actually sent local_time.
        if (result.local_time != DateTime.MinValue)
        {
            UtilFunc.userLoginLocalTime = result.local_time;
            GameScheduler.instance.SetLeftTimeToUTCMidnight(UtilFunc.userLoginUniversalTime);
            
            // DateTime ticks count 100-nanosecond units since year 1, so TotalSeconds is ticks /
            // 10,000,000; for example 10,000,000 ticks give a startSecond of 1.
            TimeSpan gameStartTimeSpan = new TimeSpan(UtilFunc.GetUtcNow().Ticks);
            GameRule.startSecond = gameStartTimeSpan.TotalSeconds;
        }

        foreach (AlchemySetEquipmentsCount count in result.alchemy)
        {
            // Each alchemy entry sets both the current and the maximum set count for its grade.
            user.SetAlcemySetCount(count.grade, count.current_count);
            user.SetMaxAlcemySetCount(count.grade, count.max_count);
        }

        // The lobby packet request is sent only after all the user state above has been filled in.
        RequestLobbyPacket();
        PacketLockManager.instance.isAllPacketLock = true;
    }

    // 마스터리 정보 얻기
    private void OnGetMyMasteryInfo(string postString, string responseString)
    {
        Packet_GET_MY_MASTERY_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_MASTERY_INFO>(postString);
        Result_GET_MY_MASTERY_INFO result = ParseRecievePacket<Result_GET_MY_MASTERY_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            // The error path still calls ProcessLogin, so a failed mastery query does not stall
            // the login sequence.
            networkContentHelper.ProcessLogin();
            return;
        }

        LordMasteryPower lordSkillMasteryPower = LordUserManager.instance.lordData.lordMasteryPower;

        // 마스터리 처리
        if (result.masteries != null)
        {
            foreach (MasteryInfo info in result.masteries)
            {
                // Writes each active mastery into the lordMasteryPower object created in
                // OnGetMyInfo.
                lordSkillMasteryPower.UpdateActiveMastery(info);
            }
        }

        // The upgrade controller is created only after all masteries from the reply have been
        // applied.
        LordMasteryUpgradeController.instance.Create();

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Creature
    //********************************************************

    // 크리처 정보 얻기
    private void OnGetMyCreatureInfo(string postString, string responseString)
    {
        Packet_GET_MY_CREATURE_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_CREATURE_INFO>(postString);
        Result_GET_MY_CREATURE_INFO result = ParseRecievePacket<Result_GET_MY_CREATURE_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        // Each server creature is wrapped in an InventoryCreatureData and registered as owned.
        foreach (CreatureInfo info in result.creatures)
        {
            InventoryCreatureData itemData = new InventoryCreatureData(info);
            InventoryCreatureManager.instance.AddOwnedCreature(itemData);
        }

        // Called on both the success and error paths, like the other login handlers.
        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Monster
    //********************************************************

    private void OnGetMyMonsterInfo(string postString, string responseString)
    {
        Packet_GET_MY_MONSTER_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_MONSTER_INFO>(postString);
        Result_GET_MY_MONSTER_INFO result = ParseRecievePacket<Result_GET_MY_MONSTER_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        //로비 입장 패킷이 아닌 경우
        if (GameApp.instance.gameSceneType != GameSceneType.Lobby)
        {
            foreach (MonsterInfo info in result.monsters)
            {
                if (InventoryMonsterManager.instance.GetItem(info.mon_idx) == null)
                {
                    InventoryMonsterData itemData = new InventoryMonsterData(info);
                    InventoryMonsterManager.instance.AddItem(itemData);
                    InventoryMonsterManager.instance.SaveNewCreatureOptain(itemData.instanceId);
                }
            }

            return;
        }

        // In the lobby every monster is added with no duplicate check, before the login sequence
        // continues.
        foreach (MonsterInfo info in result.monsters)
        {
            InventoryMonsterData itemData = new InventoryMonsterData(info);
            InventoryMonsterManager.instance.AddItem(itemData);
        }

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Item
    //********************************************************

    //유저 아이템 정보 얻기
    private void OnGetMyItemInfo(string postString, string responseString)
    {
        Packet_GET_MY_ITEM_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_ITEM_INFO>(postString);
        Result_GET_MY_ITEM_INFO result = ParseRecievePacket<Result_GET_MY_ITEM_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        foreach (ItemInfo info in result.items)
        {
            // Items are passed to UpdateItem directly, without being wrapped in an inventory data
            // object as creatures, costumes and gear are.
            InventoryItemManager.instance.UpdateItem(info);
        }

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Costume
    //********************************************************

    // 용병 의상 정보 얻기
    private void OnGetMyCostumeInfo(string postString, string responseString)
    {
        Packet_GET_MY_COSTUME_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_COSTUME_INFO>(postString);
        Result_GET_MY_COSTUME_INFO result = ParseRecievePacket<Result_GET_MY_COSTUME_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        // Each costume is wrapped in an InventoryCostumeData and added.
        foreach (CostumeInfo info in result.costumes)
        {
            InventoryCostumeData itemData = new InventoryCostumeData(info);
            InventoryCostumeManager.instance.AddItem(itemData);
        }

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // SoulGear
    //********************************************************

    // 유저 장비 정보 얻기
    private void OnGetMySoulGearInfo(string postString, string responseString)
    {
        Packet_GET_MY_SOULGEAR_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_SOULGEAR_INFO>(postString);
        Result_GET_MY_SOULGEAR_INFO result = ParseRecievePacket<Result_GET_MY_SOULGEAR_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        // Each soul gear entry is wrapped in an InventorySoulGearData and added.
        foreach (SoulGearInfo info in result.soulgears)
        {
            InventorySoulGearData itemData = new InventorySoulGearData(info);
            InventorySoulGearManager.instance.AddItem(itemData);
        }

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Equipment
    //********************************************************

    // 유저 장비(장신구) 정보 얻기
    private void OnGetMyEquipmentInfo(string postString, string responseString)
    {
        Packet_GET_MY_EQUIPMENT_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_EQUIPMENT_INFO>(postString);
        Result_GET_MY_EQUIPMENT_INFO result = ParseRecievePacket<Result_GET_MY_EQUIPMENT_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }
        
        // Each equipment entry is wrapped in an InventoryEquipmentData and added.
        foreach (EquipmentInfo info in result.equipments)
        {
            InventoryEquipmentData itemData = new InventoryEquipmentData(info);
            InventoryEquipmentManager.instance.AddItem(itemData);
        }

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // AttackTeam
    //********************************************************

    // 유저 공격대 정보 얻기
    private void OnGetAttackTeam(string postString, string responseString)
    {
        Packet_GET_ATTACK_TEAM packetSendData = UtilFunc.JsonDeserialize<Packet_GET_ATTACK_TEAM>(postString);
        Result_GET_ATTACK_TEAM result = ParseRecievePacket<Result_GET_ATTACK_TEAM>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        // The server's active slot becomes the team index used for play.
        AttackTeamManager.instance.playedTeamIndex = result.active_slot;

        if (result.attack_teams != null)
        {
            // attack_teams is a flat array for 5 teams of 5 members, laid out team by team, so
            // team i, slot j sits at i*5+j. For example, team 2, slot 3 is index 13. Slots past
            // the end of a shorter array get -1: with 10 entries, teams 2 to 4 are all -1.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    long soldierIdx;

                    int nIndex = i * 5 + j;
                    if (result.attack_teams.Length <= nIndex)
                    {
                        soldierIdx = -1;
                    }
                    else
                    {
                        soldierIdx = result.attack_teams[i * 5 + j];
                    }

                    AttackTeamManager.instance.SetMember(i, j, soldierIdx);
                }

                // Team names are keyed by short team index, and a team with no name entry gets the
                // name "-1".
                if (result.attack_team_name.ContainsKey((short)i))
                {
                    AttackTeamManager.instance.SetTeamName(i, result.attack_team_name[(short)i]);
                }
                else
                {
                    AttackTeamManager.instance.SetTeamName(i, "-1");
                }
            }
        }

        networkContentHelper.ProcessLogin();
    }

    // 유저 공격대 이름 설정
    private void OnSetAttackTeamName(string postString, string responseString)
    {
        Packet_SET_ATTACK_TEAM_NAME packetSendData = UtilFunc.JsonDeserialize<Packet_SET_ATTACK_TEAM_NAME>(postString);
        Result_SET_ATTACK_TEAM_NAME result = ParseRecievePacket<Result_SET_ATTACK_TEAM_NAME>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The reply carries no name, so the position and name come from the request packet and are
        // applied only once the server accepts the change.
        AttackTeamManager.instance.SetTeamName(packetSendData.team_pos, packetSendData.team_name);
        // This handler is not part of the login chain, so it raises a team save event instead of
        // calling ProcessLogin.
        EventGenerator.instance.UpdateAttackTeamSave(AttackTeamSaveKind.ChangeTeamName);
    }

    //********************************************************
    // Stamina
    //********************************************************

    // 유저 스태미나 정보 갱신
    private void OnUpdateStamina(string postString, string responseString)
    {
        Packet_UPDATE_STAMINA_TIME packetSendData = UtilFunc.JsonDeserialize<Packet_UPDATE_STAMINA_TIME>(postString);
        Result_UPDATE_STAMINA_TIME result = ParseRecievePacket<Result_UPDATE_STAMINA_TIME>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        // Stores the seconds left until the next stamina update, then the current and maximum
        // stamina, and signals a Stamina change to listeners.
        LordUserManager.instance.lordUser.leftTimeUpdateStamina = result.left_seconds;
        LordUserManager.instance.lordUser.SetStamina(result.left_stamina, result.max_stamina);
        EventGenerator.instance.UpdateLordInfo(LordFlag.Stamina, LordFlagParameter.None);

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Adventure
    //********************************************************

    // 던전 클리어 목록 - 모험에서 사용
    private void OnGetDungeonClear(string postString, string responseString)
    {
        Packet_GET_CLEAR_STAGE packetSendData = UtilFunc.JsonDeserialize<Packet_GET_CLEAR_STAGE>(postString); ;
        Result_GET_CLEAR_STAGE result = ParseRecievePacket<Result_GET_CLEAR_STAGE>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            // Errors continue the login sequence only in the lobby; in other scenes the handler
            // just returns after the alarm.
            if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
                networkContentHelper.ProcessLogin();
            return;
        }

        int maxClearDungeonId = -1;
        // The clear count is read before the fail list is emptied. When any clears are already
        // stored, entries are updated in place; otherwise each one is added.
        int dungeonClearCount = DungeonManager.instance.GetDungeonClearCount();
        DungeonManager.instance.ClearDungeonClearFail();
        foreach (ClearStageInfo info in result.clear_stage_info)
        {
            // Stages with clear_cnt 0 go to the fail list instead. maxClearDungeonId keeps the
            // highest dungeonID among the cleared ones: if the returned clears have ids 101 and
            // 103, it ends at 103, and it stays -1 when nothing is cleared.
            if (info.clear_cnt > 0)
            {
                DungeonClear dungeonClear;
                if (dungeonClearCount > 0)
                {
                    dungeonClear = DungeonManager.instance.UpdateDungeonClear(info);
                }
                else
                {
                    dungeonClear = DungeonManager.instance.AddDungeonClear(info);
                }

                if (maxClearDungeonId < dungeonClear.dungeonID)
                {
                    maxClearDungeonId = dungeonClear.dungeonID;
                }
            }
            else
            {
                DungeonManager.instance.AddDungeonClearFail(info);
            }
        }

        // The last region and dungeon are looked up only after every entry has been sorted into
        // clears and fails.
        DungeonManager.instance.FindLastRegionAndDungeon();

        if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
        {
            networkContentHelper.ProcessLogin();
        }
        else
        {
            // Outside the lobby, the highest cleared dungeon id (-1 if none) drives the new lord
            // skill direction, and the region info is then refreshed.
            LordActiveSkillManager.instance.ProcessNewLordSkillDirection(maxClearDungeonId);
            EventGenerator.instance.UpdateExpeditionEvent(ExpeditionEvent.UpdateRegionInfo, -1);
        }
    }

    //********************************************************
    // Dialog
    //********************************************************

    // 읽은 숨겨진 스토리 목록 가지고 오기
    private void OnGetMyReadSubStory(string postString, string responseString)
    {
        Packet_GET_MY_READ_SUB_STORY_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_READ_SUB_STORY_INFO>(postString);
        Result_GET_MY_READ_SUB_STORY_INFO result = ParseRecievePacket<Result_GET_MY_READ_SUB_STORY_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            // Errors still continue the login sequence.
            networkContentHelper.ProcessLogin();
            return;
        }
        

        if (result.read_sub_stories != null)
        {
            foreach (ReadSubStoryInfo info in result.read_sub_stories)
            {
                // Each read hidden story entry is passed to VerifyStoryListData.
                SubScenarioClearManager.instance.VerifyStoryListData(info);
            }
        }

        networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Friend
    //********************************************************

    // 유저 친구 정보 얻기
    private void OnGetFriendList(string postString, string responseString)
    {
        // The server wait time is set to 3.0 first, on every reply, including errors.
        PacketLockManager.instance.waitingServerTime = 3.0f;

        Packet_GET_FRIEND_LIST packetSendData = UtilFunc.JsonDeserialize<Packet_GET_FRIEND_LIST>(postString);
        Result_GET_FRIEND_LIST result = ParseRecievePacket<Result_GET_FRIEND_LIST>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
                networkContentHelper.ProcessLogin();
            return;
        }


        // The game friend list is emptied and rebuilt, and the GetFriend check skips a friend_idx
        // that appears twice in the same reply.
        FriendManager.instance.Clear(FriendType.Game);

        List<LordFriend> friends = result.friend_lists;
        for (int i = 0; i < friends.Count; i++)
        {
            if (FriendManager.instance.GetFriend(FriendType.Game, friends[i].friend_idx) != null)
            {
                continue;
            }

            FriendInfo friendData = new FriendInfo(friends[i], FriendType.Game);

            FriendManager.instance.AddFriend(FriendType.Game, friendData);
        }

        // 캐시 파일 있다는건 플레이 기록 있는거일덴데..그전에도 친구가 있었고 저장해놧는데 새 유저는 한번도 플레이 안했음.
        if (ES2.Exists(FriendManager.instance.GetFriendCacheFileName()))
        {
            for (int i = 0; i < result.friend_lists.Count; i++)
            {
                string saveTag = FriendManager.instance.GetFriendListCacheTag(result.friend_lists[i].friend_idx);
                // 저장된 데이터가 없으면 새로운 친구임.
                if (ES2.Exists(saveTag) == false)
                {
                    FriendManager.instance.AddNewFriend(result.friend_lists[i].friend_idx);
                    EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.FriendNewGet, true);
                }
            }            
        }

        // In the lobby the login sequence continues; elsewhere the game friend list UI is told to
        // refresh.
        if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
        {
            networkContentHelper.ProcessLogin();
        }
        else
        {
            EventGenerator.instance.UpdateFriend(FriendEventType.UpdateGameList, -1);
        }
       
        // 영구 업적 처리
        bool isSystemNotifyExist = false;
        // Each completed permanent achievement code is converted from hex, marked as subjected,
        // and its result is queued for system notification.
        if (result.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve info in result.permanent_achieve_arr)
            {
                if (info.permanent_achieve == true)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(info.acv_permanent_code)));
                    isSystemNotifyExist = true;
                }
            }
        }

        // Queued notifications are shown right away only outside the lobby.
        if (isSystemNotifyExist && GameApp.instance.gameSceneType != GameSceneType.Lobby)
        {
            SystemNotificationManager.instance.Notify();
        }

        // The friend count statistic is recorded only outside the lobby.
        if(GameApp.instance.gameSceneType != GameSceneType.Lobby)
        {
            // 헉석 이벤트
            GameStatistics.instance.FriendCount();
        }
        
        // The game list's update-needed flag is cleared only after a successful reply.
        FriendManager.instance.SetNeedUpdateList(FriendType.Game, false);
    }

    // 친구 요청 목록 얻기
    private void OnGetFriendReqList(string postString, string responseString)
    {
        // Same 3.0 wait time as the friend list handler, set before parsing.
        PacketLockManager.instance.waitingServerTime = 3.0f;

        Packet_GET_FRIEND_REQ_LIST packetSendData = UtilFunc.JsonDeserialize<Packet_GET_FRIEND_REQ_LIST>(postString);
        Result_GET_FRIEND_REQ_LIST result = ParseRecievePacket<Result_GET_FRIEND_REQ_LIST>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        FriendManager.instance.Clear(FriendType.MakeFriend);

        int startIndex = 0;
        // Only the last 30 requests are kept. For example, 45 requests give startIndex 15, so
        // indices 15 to 44 are added; 30 or fewer are all added.
        int maxCount = result.friend_req_lists.Count();
        if(maxCount > 30)
        {
            startIndex = maxCount - 30;
        }
        for (int i = startIndex; i < maxCount; i++)
        {
            FriendInfo friendData = new FriendInfo(result.friend_req_lists[i], FriendType.MakeFriend);

            FriendManager.instance.AddFriend(FriendType.MakeFriend, friendData);
        }

        if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
        {
            // In the lobby, the new-request menu notify is raised only when at least one request
            // was added.
            if (FriendManager.instance.GetCount(FriendType.MakeFriend) > 0)
            {
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.FriendMadeNewGet, true);
            }
                
            networkContentHelper.ProcessLogin();
        }
        else
        {
            // Outside the lobby the request list UI is told to refresh.
            EventGenerator.instance.UpdateFriend(FriendEventType.UpdateMakeFriendList, -1);
        }

        FriendManager.instance.SetNeedUpdateList(FriendType.MakeFriend, false);
    }

    //********************************************************
    // Expedition
    //********************************************************

    // 유저 원정 정보 얻기
    private void OnGetMyExpeditionInfo(string postString, string responseString)
    {
        Packet_GET_MY_EXPEDITION_INFO packetSendData = UtilFunc.JsonDeserialize<Packet_GET_MY_EXPEDITION_INFO>(postString);
        Result_GET_MY_EXPEDITION_INFO result = ParseRecievePacket<Result_GET_MY_EXPEDITION_INFO>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
                networkContentHelper.ProcessLogin();
            return;
        }

        // All local push notifications are cancelled before the expedition states are updated from
        // the reply.
        CancelAllLocalPush();

        if (result.expeditions != null)
        {
            foreach (ExpeditionGroupInfo info in result.expeditions)
            {
                ExpeditionManager.instance.UpdateExpedition(info);
            }
        }

        // There is no non-lobby event here; outside the lobby the handler simply ends.
        if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
            networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Event
    //********************************************************

    // OnTime 이벤트 테이블 얻기
    private void OnGetOnTimeEventTable(string postString, string responseString)
    {
        Packet_GET_EVENT_TABLE packetSendData = UtilFunc.JsonDeserialize<Packet_GET_EVENT_TABLE>(postString);
        Result_GET_EVENT_TABLE result = ParseRecievePacket<Result_GET_EVENT_TABLE>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
                networkContentHelper.ProcessLogin();
            return;
        }

        // On-time events are cleared before each table is added, so the stored set matches the
        // latest reply.
        EventManager.instance.ClearOnTimeEvent();

        if (result.event_tables != null)
        {
            foreach (EventTable info in result.event_tables)
            {
                GameEventInfo eventInfo = new GameEventInfo(info);
                EventManager.instance.AddEvent(eventInfo);
            }
        }

        if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
        {
            networkContentHelper.ProcessLogin();
        }
        else
        {
            EventGenerator.instance.UpdateOnTimeEvent();
        }
    }

    // 이벤트로 보상 받기
    private void OnGetEventReward(string postString, string responseString)
    {
        Packet_GET_EVENT_REWARD packetSendData = UtilFunc.JsonDeserialize<Packet_GET_EVENT_REWARD>(postString);
        Result_GET_EVENT_REWARD result = ParseRecievePacket<Result_GET_EVENT_REWARD>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
                networkContentHelper.ProcessLogin();
            return;
        }

        // A positive left_time from the server is used; zero or less falls back to 3600.
        if (result.left_time > 0)
        {
            GameScheduler.instance.leftTimeEvent = result.left_time;
        }
        else
        {
            GameScheduler.instance.leftTimeEvent = 3600;
        }

        if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
            networkContentHelper.ProcessLogin();
    }

    //********************************************************
    // Mastery
    //********************************************************

    // 마스터리 열기
    private void OnOpenMastery(string postString, string responseString)
    {
        // The request is read as the plain PacketAuth type rather than a mastery-specific packet.
        PacketAuth packetSendData = UtilFunc.JsonDeserialize<PacketAuth>(postString);
        Result_OPEN_MASTERY result = ParseRecievePacket<Result_OPEN_MASTERY>(packetSendData, responseString);
        
        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The tracking helper is built from lordData before the mastery is learned, and its state
        // change is sent after ExcuteLearnMastery.
        var masteryInfoHelper = new IXMERO.Tracking.AccountSkillsHelper(LordUserManager.instance.lordData);

        LordMasteryUpgradeController.instance.ExcuteLearnMastery(result.lord_info, result.mastery_info);

        masteryInfoHelper.SendStateChange(true);
    }

    // 마스터리 리셋
    private void OnResetMastery(string postString, string responseString)
    {
        Packet_RESET_MASTERY packetSendData = UtilFunc.JsonDeserialize<Packet_RESET_MASTERY>(postString);
        Result_RESET_MASTERY result = ParseRecievePacket<Result_RESET_MASTERY>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // 이펙트 구버전 대응 서버 
        LordMasteryType lordMasteryType = LordMasteryType.None;
        // reset_idx -1 maps to battle masteries and -2 to support masteries; any other value keeps
        // None.
        if (packetSendData.reset_idx == -1)
        {
            lordMasteryType = LordMasteryType.BattleMastery;
        }
        else if (packetSendData.reset_idx == -2)
        {
            lordMasteryType = LordMasteryType.SupportMastery;
        }
        
        LordUserManager.instance.lordData.lordMasteryPower.ResetMastery(lordMasteryType);

        // Gold spent is the local gold minus the gold in the reply, read before UpdateServerData
        // receives the new lord_info. For example, 5000 - 3500 = 1500, recorded as -1500.
        int usedGold = LordUserManager.instance.lordUser.gold - result.lord_info.gold;
        GameStatistics.instance.Gold("account", -usedGold, "purchase_account_skills");

        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info, false, true);
        EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);

        // The upgrade controller is re-initialized after the reset and the lord data update, then
        // its listeners receive an Init event.
        LordMasteryUpgradeController.instance.Init();
        EventGenerator.instance.UpdateMasteryController(LordSkillMsteryEventType.Init);
    }

    //********************************************************
    // Dungeon
    //********************************************************

    // 게임 시작 요청
    private void OnStartGame(string postString, string responseString)
    {
        Packet_START_GAME packetSendData = UtilFunc.JsonDeserialize<Packet_START_GAME>(postString);
        Result_START_GAME result = ParseRecievePacket<Result_START_GAME>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            // A failed start clears the stored dungeon key.
            LordUserManager.instance.lordUser.dungeonKey = 0;

            // During the tutorial dungeon list, the alarm gets a callback that sends the start
            // request again.
            if (FriendManager.instance.isTutorialDungeonList)
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result, OnMessageResultStartGameNotConnectServer);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            }
            // Any repeat play in progress is stopped, with the server response given as the
            // reason.
            RepeatPlayManager.instance.StopRepeat(RepeatPlayStopReason.ServerResponse);
            return;
        }

        // 재전송 패킷 제거
        instance.RemovePacketResend(packetSendData.CMD);

        OnStartGameWithFriend(packetSendData, result);
    }

    // 게임 시작 응답
    private void OnStartGameWithFriend(Packet_START_GAME sendPacket, Result_START_GAME result)
    {
        // The dungeon key and replay flag from the reply are stored first, for the second-stage
        // request.
        LordUserManager.instance.lordUser.dungeonKey = result.dungeon_key;
        LordUserManager.instance.lordUser.replay = result.replay;

        // 튜토리얼 첫 입장에서는 튜토리얼 용병 추가
        if (FriendManager.instance.isTutorialDungeonList == true)
        {
            // In the tutorial, the recommended list is replaced by one dummy mercenary built by
            // DummyPacketWidget.
            FriendManager.instance.Clear(FriendType.DungeonRecommendMercenary);
            DummyPacketWidget dummyPacket = new DummyPacketWidget();
            LordFriend lordData = dummyPacket.CreateDungeonRecommendData();
            FriendInfo friendData = new FriendInfo(lordData, FriendType.DungeonRecommendMercenary);
            FriendManager.instance.AddFriend(FriendType.DungeonRecommendMercenary, friendData);

            // The dummy's first creature takes a deep copy of each potential from the owned
            // creature returned by GetItem(0), one slot at a time, using the owned creature's
            // potential count.
            InventoryCreatureData parnetCreatureData = InventoryCreatureManager.instance.GetItem(0);
            PotentialData[] parnetPotential = parnetCreatureData.potentials;
            PotentialData[] recommendPotential = friendData.firstCreatureData.potentials;
            for (int i = 0; i < parnetPotential.Length; i++)
            {
                recommendPotential[i].DeepCopy(parnetPotential[i]);
            }
        }
        else
        {
            // Outside the tutorial, the recommended list is replaced only when the reply has at
            // least one entry; otherwise the earlier list is kept.
            if (result.recommend_list != null && result.recommend_list.Count > 0)
            {
                List<LordFriend> recommendList = result.recommend_list;

                FriendManager.instance.Clear(FriendType.DungeonRecommendMercenary);
                for (int i = 0; i < recommendList.Count; i++)
                {
                    FriendInfo friendData = new FriendInfo(recommendList[i], FriendType.DungeonRecommendMercenary);

                    FriendManager.instance.AddFriend(FriendType.DungeonRecommendMercenary, friendData);
                }
            }
        }

        // 친구 목록에 있는 유저를 추천 용병 목록에서 삭제
        List<FriendInfo> friendCreatures = FriendManager.instance.GetFriendList(FriendType.Game);
        // Any user already in the game friend list is removed from the recommended mercenaries by
        // userId.
        foreach (FriendInfo data in friendCreatures)
        {
            FriendManager.instance.RemoveFriend(FriendType.DungeonRecommendMercenary, data.userId);
        }

        // 튜토리얼, 시나리오 던전은 용병 선택창이 지원되지 않음.
        bool isUseSelectCreatureGUI = true;
        // Tutorial regions and scenario dungeon types skip the mercenary selection window.
        if (GameRule.GetGameStageTypeFromRegionId(DungeonManager.instance.curDungeon.regionId) == GameStageType.Tutorial)
        {
            isUseSelectCreatureGUI = false;
        }
        if (GameRule.instance.IsScenarioDungeonType((DungeonType)DungeonManager.instance.curDungeon.dgType))
        {
            isUseSelectCreatureGUI = false;
        }

        // 요청 패킷으로 보낸 던전코드는 던전 코드, 던전 키는 던전 코드 2
        if (isUseSelectCreatureGUI == true)
        {
            // 자식 대신 용병창 열기
            EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.InventoryCreatureSmall);
            // The window created by the event above is fetched, switched to the dungeon mercenary
            // mode, and then opened.
            InventoryCreatureSmallGUI dungeonMercenaryUI = GUIManager.instance.GetWindow(WindowType.InventoryCreatureSmall) as InventoryCreatureSmallGUI;
            dungeonMercenaryUI.SetInventoryType(SmallInventoryType.DungeonMercenary);
            GUIManager.instance.OpenWindow(WindowType.InventoryCreatureSmall);

            // When the window is used, the second start request is not sent here; only the normal
            // start-completed event is raised.
            EventGenerator.instance.UpdateNormalStartGameCompleted();            
        }
        else
        {
            // Without the selection window the second stage is sent right away, passing -1 as the
            // pass kind. Infinity dungeons use their own request, and other dungeons also send the
            // team's combat power.
            if (GameRule.instance.IsInfinityDungeon(DungeonManager.instance.curDungeon.regionId))
            {
                //던전코드, 던전키, 소모패스종류
                SendInfinityDungeonStartGame2nd(sendPacket.dg_code, result.dungeon_key, -1);
            }
            else
            {
                // Sends the requested dungeon code, the new dungeon key, -1, and the team combat
                // power.
                SendStartGame2nd(sendPacket.dg_code, result.dungeon_key, -1, AttackTeamManager.instance.GetTeamCombatPower());
            }
        }
    }

    /// <summary>
    /// Whatever button was pressed, the start request for the current dungeon is sent again with
    /// false.
    /// </summary>
    private void OnMessageResultStartGameNotConnectServer(MessageBoxResult result)
    {
        SendStartGame(DungeonManager.instance.curDungeonId, false);
    }

    // 게임 2차 시작 요청
    private void OnStartGame2nd(string postString, string responseString)
    {
        Packet_START_GAME_2ND packetSendData = UtilFunc.JsonDeserialize<Packet_START_GAME_2ND>(postString);
        Result_START_GAME_2ND result = ParseRecievePacket<Result_START_GAME_2ND>(packetSendData, responseString);

        if (result.ERROR != ErrorCode.OK)
        {
            // On a failed second stage, the dungeon key is cleared only for scenario dungeon
            // types.
            if (GameRule.instance.IsScenarioDungeonType((DungeonType)DungeonManager.instance.curDungeon.dgType))
            {
                LordUserManager.instance.lordUser.dungeonKey = 0;
            }

            // Repeat play is stopped before the alarm is shown.
            RepeatPlayManager.instance.StopRepeat(RepeatPlayStopReason.ServerResponse);
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);            
            return;
        }

        // 재전송 패킷 제거
        instance.RemovePacketResend(packetSendData.CMD);

        OnStartGame2ndWithFriend(packetSendData, result);
    }
}
