/*
 * Network handlers and request senders for guild visits, guild marks, guild raid, lobby loading
 * and account actions. Each On* handler rebuilds the request it answers by deserializing
 * postString, parses responseString with ParseRecievePacket, and on any error other than Success
 * alerts the player or raises an event and returns early. On success it pushes the data into the
 * singleton managers and then raises EventGenerator events so the UI refreshes from that updated
 * state. The Send* methods fill a packet and pass it to _Send with the matching handler, so each
 * reply comes back through the handler named in its WWWOnPacket.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ES2Internal;
using IXMERO.Tracking;
using NPA;

public partial class NetworkManager:MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener {
	
    #region Guild

    void OnGetRequestFriendGuildInfo(string postString, string responseString)
    {
        // Sets the lock manager's waiting time to 3 seconds before any parsing, so it is set even
        // when the reply turns out to be an error.
        PacketLockManager.instance.waitingServerTime = 3.0f;
        Packet_GET_FRIEND_GUILD_INFO packet = UtilFunc.JsonDeserialize<Packet_GET_FRIEND_GUILD_INFO>(postString);
        Result_GET_FRIEND_GUILD_INFO result = ParseRecievePacket<Result_GET_FRIEND_GUILD_INFO>(packet, responseString);

        // The visit data and lord index were cached on GuildSystemManager before this guild
        // request was sent; the handler uses them to finish the user visit whether or not guild
        // info arrived.
        Result_VISIT_FRIEND visitResult = GuildSystemManager.instance.resultFriendPacketData;
        long lordIdx = GuildSystemManager.instance.resultlordidx;

        if (result.ERROR != ErrorCodes.Success)
        {
            // On error the visit still goes ahead without guild data, but only when the cached
            // lord index is valid; either way the reserved visit mode is cleared before returning.
            if (!Global.IsInvalidValue(lordIdx))
            {
                EventGenerator.instance.UpdateGuildLobbyClose();
                GuildSystemManager.instance.SetGuildVisitInfo(null, null, -1);
                GuildSystemManager.instance.SetVisitGuildInfo(null);
                GuildSystemManager.instance.SetVisitGuildMemberInfo(null);

                ProcessVisitUser(GUIManager.instance.visitReserveMode, lordIdx, visitResult.f_lord_info, visitResult.creatures, visitResult.equipments, visitResult.attack_teams, visitResult.lord_mastery,
                    visitResult.costumes, visitResult.all_costumes, visitResult.soulgears, visitResult.all_soulgears);
            }

            GUIManager.instance.visitReserveMode = VisitMode.None;
            return;
        }

        // The visited guild is stored in GuildSystemManager and VisitManager before
        // ProcessVisitUser runs, so the visit screen can read it as it opens.
        EventGenerator.instance.UpdateGuildLobbyClose();
        GuildSystemManager.instance.SetVisitGuildInfo(result.guild_info);
        GuildSystemManager.instance.SetVisitGuildMemberInfo(null);
        GuildSystemManager.instance.SetGuildVisitInfo(null, null, -1);
        VisitManager.instance.SetVisitMemberGuildInfo(lordIdx , result.guild_info);

        ProcessVisitUser(GUIManager.instance.visitReserveMode, lordIdx, visitResult.f_lord_info, visitResult.creatures, visitResult.equipments, visitResult.attack_teams, visitResult.lord_mastery,
            visitResult.costumes, visitResult.all_costumes, visitResult.soulgears, visitResult.all_soulgears);

        // Resetting the reserve mode after the visit starts keeps a later guild-info reply from
        // reusing a stale mode.
        GUIManager.instance.visitReserveMode = VisitMode.None;
    }

    void OnGetRequestPvpGuildInfo(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3.0f;
        Packet_GET_FRIEND_GUILD_INFO packet = UtilFunc.JsonDeserialize<Packet_GET_FRIEND_GUILD_INFO>(postString);
        Result_GET_FRIEND_GUILD_INFO result = ParseRecievePacket<Result_GET_FRIEND_GUILD_INFO>(packet, responseString);

        // Same flow as the friend variant, but the cached data comes from a PvP attack-team
        // lookup, so pvp_attack_teams is passed in place of attack_teams.
        Result_GET_VISIT_ATTACK_TEAM_PVP visitResult = GuildSystemManager.instance.resutlPvpPacketData;
        long lordIdx = GuildSystemManager.instance.resultlordidx;

        if (result.ERROR != ErrorCodes.Success)
        {
            if (!Global.IsInvalidValue(lordIdx))
            {
                EventGenerator.instance.UpdateGuildLobbyClose();
                GuildSystemManager.instance.SetVisitGuildInfo(null);
                GuildSystemManager.instance.SetVisitGuildMemberInfo(null);
                GuildSystemManager.instance.SetGuildVisitInfo(null, null, -1);
                ProcessVisitUser(GUIManager.instance.visitReserveMode, lordIdx, visitResult.f_lord_info, visitResult.creatures, visitResult.equipments, visitResult.pvp_attack_teams, visitResult.lord_mastery,
                    visitResult.costumes, visitResult.all_costumes, visitResult.soulgears, visitResult.all_soulgears);
            }

            GUIManager.instance.visitReserveMode = VisitMode.None;
            return;
        }

        EventGenerator.instance.UpdateGuildLobbyClose();
        // A successful reply may still carry no guild (the visited user has none); then the visit
        // guild is cleared and VisitManager is not updated.
        if(result.guild_info != null)
        {
            GuildSystemManager.instance.SetVisitGuildInfo(result.guild_info);
            VisitManager.instance.SetVisitMemberGuildInfo(lordIdx , result.guild_info);
        }
        else
        {
            GuildSystemManager.instance.SetVisitGuildInfo(null);
        }
        GuildSystemManager.instance.SetVisitGuildMemberInfo(null);
        GuildSystemManager.instance.SetGuildVisitInfo(null, null, -1);
  
        ProcessVisitUser(GUIManager.instance.visitReserveMode, lordIdx, visitResult.f_lord_info, visitResult.creatures, visitResult.equipments, visitResult.pvp_attack_teams, visitResult.lord_mastery,
            visitResult.costumes, visitResult.all_costumes, visitResult.soulgears, visitResult.all_soulgears);

        GUIManager.instance.visitReserveMode = VisitMode.None;
    }

    void OnGetGuildMarkChange(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3.0f;
        Packet_GUID_MARK packet = UtilFunc.JsonDeserialize<Packet_GUID_MARK>(postString);
        Result_GUILD_MARK result = ParseRecievePacket<Result_GUILD_MARK>(packet, responseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The helper is built before the lord data changes and fires only after UpdateLordInfo, so
        // the order of these four lines is kept.
        SkullsHelper hp = new SkullsHelper("social_group", "modify_social_group", null);
        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info);
        EventGenerator.instance.UpdateLordInfo(lordFlag);
        hp.SendStateChange();

        // The guild info must be updated first, because the mark event reads the new mark back
        // from guilduserinfo.guildInfo; the popup closes only after that event.
        GuildSystemManager.instance.UpdateMyGuildInfo(result.guild_info);
        EventGenerator.instance.UpdateGuildMarkComplete(GuildSystemManager.instance.guilduserinfo.guildInfo.ParsingGuildMarkData());
        GUIManager.instance.CloseWindow(WindowType.GuildMarkPopupGUI);
    }

    void OnGuildRaidList(string postString, string responseString)
    {
        Packet_GET_MAIN_RAID_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_MAIN_RAID_GUILD>(postString);
        Result_GET_MAIN_RAID_GUILD result = ParseRecievePacket<Result_GET_MAIN_RAID_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            // A check-time error becomes a guild raid event for the UI rather than a server alarm;
            // every other error shows the server message.
            if (result.ERROR == ErrorCodes.ERROR_GUILD_CHECK_TIME)
            {
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.WhildCheckTime);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            }
            return;
        }

        if (result != null)
        {
            GuildRaidManager.instance.SetGuildRaidList(result);
            EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.OpenGuildRaidList);
        }
    }

    /// <summary>
    /// Merges the guild members' raid ranks into GuildRaidRankManager: entries already there are
    /// updated in place and new members are added, so members missing from this reply keep their
    /// old data.
    /// </summary>
    void OnGetGuildRaidMemberRanking(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3.0f;
        Packet_GET_MY_RANK_LIST_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_MY_RANK_LIST_GUILD>(postString);
        Result_GET_MY_RANK_LIST_GUILD result = ParseRecievePacket<Result_GET_MY_RANK_LIST_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            EventGenerator.instance.UpdateGuildRaidRankEvent(GuildRaidRankEventType.Fail);
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        if(result.rank_list != null)
        {
            foreach(GuildRaidMemberRankingList data in result.rank_list)
            {
                // The rank is shifted up by one before it is stored, so a received rank of 0 is
                // shown as 1 and 4 as 5; every handler that merges rank lists does the same.
                data.rank += 1;
                GuildRaidGuildMemberRankInfo member = GuildRaidRankManager.instance.GetGuildMemberRankInfo(data.friend_idx);
                if (member != null)
                {
                    member.Update(data);
                }
                else 
                {
                    GuildRaidRankManager.instance.AddGuildMemberRankInfo(new GuildRaidGuildMemberRankInfo(data));
                }

            }

            // Sorting runs once after the whole list is merged, not per entry; the success event
            // is raised even when rank_list is null.
            GuildRaidRankManager.instance.SortAndSCRMemberRank();
        }
        EventGenerator.instance.UpdateGuildRaidRankEvent(GuildRaidRankEventType.GuildMemberSucceeded);

    }

    void OnGetGuildRaidGuildRanking(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3.0f;
        Packet_GET_RANK_LIST_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_RANK_LIST_GUILD>(postString);
        Result_GET_RANK_LIST_GUILD result = ParseRecievePacket<Result_GET_RANK_LIST_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            EventGenerator.instance.UpdateGuildRaidRankEvent(GuildRaidRankEventType.Fail);
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // req_type chooses which ranking table both lists are merged into, so the current and
        // previous lists for one type are kept separate from other types.
        GuildRaidGuildRankType rankType = (GuildRaidGuildRankType)result.req_type;

        if (result.rank_list != null)
        {
            if(result.rank_list.Count > 0)
            {
                foreach(GuildRaidGuildRankInfo data in result.rank_list)
                {
                    data.rank += 1;
                    GuildRaidGuildRankInfo guild = GuildRaidRankManager.instance.GetGuildRankInfo(rankType, data.guild_idx);
                    if (guild != null)
                    {
                        guild.Update(data);
                    }
                    else 
                    {
                        GuildRaidRankManager.instance.AddGuildRankInfo(rankType, new GuildRaidGuildRankInfo((GuildRankInfo)data));
                    }
                }
            }

        }
        // The previous ranking list is merged through the Last* lookup and add methods; it is
        // handled even when the current list was null or empty.
        if(result.last_rank_list != null)
        {
            foreach(GuildRaidGuildRankInfo data in result.last_rank_list)
            {
                data.rank += 1;

                GuildRaidGuildRankInfo guild = GuildRaidRankManager.instance.GetLastGuildRankInfo(rankType, data.guild_idx);
                if (guild != null)
                {
                    guild.Update(data);
                }
                else 
                {
                    GuildRaidRankManager.instance.AddLastGuildRankInfo(rankType, new GuildRaidGuildRankInfo((GuildRankInfo)data));
                }
            }
        }

        GuildRaidRankManager.instance.SortAndSCRGuildRank(rankType);

        // TodayGuildRank is reported as the this-week event and WeekGuildRank as the last-week
        // event; any other rank type is sorted but raises no event.
        switch (rankType){
            case GuildRaidGuildRankType.TodayGuildRank:
                EventGenerator.instance.UpdateGuildRaidRankEvent(GuildRaidRankEventType.GuildThisWeekSucceeded);
                break;
            case GuildRaidGuildRankType.WeekGuildRank:
                EventGenerator.instance.UpdateGuildRaidRankEvent(GuildRaidRankEventType.GuildLastWeekSucceeded);
                break;
        }
    }

    void OnStartGuildRaid(string postString, string responseString)
    {
        Packet_REQ_START_GAME_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_START_GAME_GUILD>(postString);
        Result_REQ_START_GAME_GUILD result = ParseRecievePacket<Result_REQ_START_GAME_GUILD>(packet, responseString);

        // On any failure the stored dungeon key is reset to 0, so a later result or key check
        // cannot use a key from a start that was refused.
        if (result.ERROR != ErrorCodes.Success)
        {
            LordUserManager.instance.lordUser.dungeonKey = 0;
            if (result.ERROR == ErrorCodes.ERROR_GUILD_DIFF_DUNGEON_CODE)
            {
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.WrongDay);
            }
            else if (result.ERROR == ErrorCodes.ERROR_GUILD_CHECK_TIME)
            {
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.WhildCheckTime);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            }
            return;
        }

        // The dungeon key from the server is stored before the battle starts; the raid result and
        // key-check requests depend on it.
        LordUserManager.instance.lordUser.dungeonKey = result.dungeon_key;

        if(result.rank_list != null)
        {
            foreach(GuildRaidMemberRankingList data in result.rank_list)
            {
                data.rank += 1;

                GuildRaidGuildMemberRankInfo member = GuildRaidRankManager.instance.GetGuildMemberRankInfo(data.friend_idx);

                if (member != null)
                {
                    member.Update(data);
                }
                else 
                {
                    GuildRaidRankManager.instance.AddGuildMemberRankInfo(new GuildRaidGuildMemberRankInfo(data));
                }
            }

            GuildRaidRankManager.instance.SortAndSCRMemberRank();
        }

        if (result.daily_count != null)
        {
            DailyCountInfo tDailyCountInfo = result.daily_count;

            // A region-clear count is applied to the region named by the hex daily_code; for
            // example code "1A" is converted to 26 and looks up that region. Any other daily type
            // updates the matching limit counter, or adds one when none exists yet.
            if (tDailyCountInfo.daily_type == LimitCountType.RegionClear)
            {
                int regionCode = DataFunc.ConvertHexU32(tDailyCountInfo.daily_code);
                RegionClear regionClear = DungeonManager.instance.GetRegionClear(regionCode);
                regionClear.UpdateRegionClearCount(tDailyCountInfo);
            }
            else
            {
                LimitCountInfo lInfo = LimitCountManager.instance.GetLimitCountInfo(tDailyCountInfo.daily_type, -1);
                if (lInfo == null) LimitCountManager.instance.AddLimitCount(tDailyCountInfo);
                else lInfo.UpdateLimitCount(tDailyCountInfo);
            }
        }

        if (result.lord_info != null)
        {
            LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info);
            EventGenerator.instance.UpdateLordInfo(lordFlag);
        }

        if (result.item_list != null)
        {
            // Each returned item is written to the inventory and then announced by its converted
            // code, so listeners read the already updated entry.
            for (int i = 0; i < result.item_list.Count; ++i)
            {
                InventoryItemManager.instance.UpdateItem(result.item_list[i]);
                int itemCode = DataFunc.ConvertHexU32(result.item_list[i].item_code);
                EventGenerator.instance.UpdateItem(itemCode);
            }
        }
        // The bonus score limit is stored and marked as set before the battle starts, so the raid
        // score manager caps scoring from the first point.
        BattleManager.instance.raidScoreManager.scoreLimit = result.bonus_limit;
        BattleManager.instance.raidScoreManager.scoreLimitSet = true;

        LordUserManager.instance.lordUser.replay = result.replay;

        // All state above must be in place before this call, because the shared start-game path
        // takes over from here.
        OnStartGame2ndWithFriend(packet, result);
    }


    void OnGameResultGuildRaid(string postString, string responseString)
    {
        Packet_REQ_RESULT_GAME_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_GAME_GUILD>(postString);
        Result_REQ_GAME_RESULT_GUILD result = ParseRecievePacket<Result_REQ_GAME_RESULT_GUILD>(packet, responseString);

        // The raw strings are kept so ExcuteGuildRaidGameResult can parse them again later, when
        // the game-over window is ready, rather than only now.
        dungeonPostString = postString;
        dungeonResponseString = responseString;

        // The local save and snapshot are removed for every reply except a network failure; after
        // a network failure they stay so the result can be sent again.
        if (result.ERROR != ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
        {
            ES2.Delete(Global.tagSave);
            GameSnapShotSystem.instance.DestroySnapShot();
        }

        GameOverGUI gameOverWindow = GUIManager.instance.GetWindow(WindowType.GameOver) as GameOverGUI;

        // When the game-over window is not waiting for this reply yet, nothing is applied now; the
        // stored strings wait for a later call of the public ExcuteGuildRaidGameResult.
        if (gameOverWindow.isExpectRefreshPacket)
            ExcuteGuildRaidGameResult();
    }

    /// <summary>
    /// Parses the stored guild raid result and applies its rewards; returns true only on success,
    /// and false after a network error (with a retry callback on the alarm) or after any other
    /// error.
    /// </summary>
    public bool ExcuteGuildRaidGameResult()
    {
        Packet_REQ_RESULT_GAME_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_GAME_GUILD>(dungeonPostString);
        Result_GAME_RESULT result = ParseRecievePacket<Result_GAME_RESULT>(packet, dungeonResponseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            if (result.ERROR == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK)
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result, FallbackSendReqInfinityDungeonResult);
                return false;
            }

            // Every error except the network case marks the dungeon result as failed before the
            // specific guild raid event or alarm is raised.
            EventGenerator.instance.DungeonEvent(DungeonEvent.FailDungeonResultData);

            if (result.ERROR == ErrorCodes.ERROR_GUILD_DIFF_DUNGEON_CODE)
            {
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.WrongDay);
            }
            else if (result.ERROR == ErrorCodes.ERROR_GUILD_CHECK_TIME)
            {
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.WhildCheckTime);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            }
            return false;
        }

        // Today's raid score is taken from the client's own raid score counter, not from the
        // reply, and saved before the rewards are shown.
        GuildRaidManager.instance.SetTodayGuildRaidScore(BattleManager.instance.raidScoreManager.currentPoint);

        // The final true argument is passed to the shared reward routine for this guild raid call;
        // the dungeon result handler uses the same routine.
        ExceuteDungeonReward(packet, result, true);

        return true;
    }

    void OnRewardGuildRaid(string postString, string responseString)
    {
        Packet_REQ_RECEVE_REWARD_GUILDRAID packet = UtilFunc.JsonDeserialize<Packet_REQ_RECEVE_REWARD_GUILDRAID>(postString);
        Result_REQ_RECEVE_REWARD_GUILDRAID result = ParseRecievePacket<Result_REQ_RECEVE_REWARD_GUILDRAID>(packet, responseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            if (result.ERROR == ErrorCodes.ERROR_GUILD_CHECK_TIME)
            {
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.WhildCheckTime);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
                EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.ReceiveRewardFail);
            }
            return;
        }

        GuildRaidRewardResult rewardResult = GuildRaidManager.instance.rewardResult;
        // day_count is cast to DayOfWeek, so 0 maps to Sunday and 6 to Saturday, before GameRule
        // turns it into the raid day.
        rewardResult.rewardDay = GameRule.instance.GetGuildRaidDay((DayOfWeek)result.day_count);

        // Each reward kind that is present replaces its slot in the shared rewardResult; slots for
        // absent kinds keep whatever they held before. The success event is raised only if at
        // least one reward arrived, otherwise the fail event is raised.
        bool isSucceedEventUpdate = false;

        if (result.reward_lord != null)
        {
            rewardResult.dailyReward = new GuildRaidRewardInfo(result.reward_lord);
            isSucceedEventUpdate = true;
        }
        if (result.reward_daily != null)
        {
            rewardResult.dailyGuildReward = new GuildRaidRewardInfo(result.reward_daily);
            isSucceedEventUpdate = true;
        }
        if (result.reward_guild != null)
        {
            rewardResult.weekReward = new GuildRaidRewardInfo(result.reward_guild);
            isSucceedEventUpdate = true;
        }

        if (isSucceedEventUpdate)
        {
            EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.ReceiveRewardToday);
        }
        else
        {
            EventGenerator.instance.UpdateGuildRaidEvent(GuildRaidEventType.ReceiveRewardFail);
        }
    }

    void OnCheckGuildRaidKey(string postString, string responseString)
    {
        Packet_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY packet = UtilFunc.JsonDeserialize<Packet_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY>(postString);
        Result_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY result = ParseRecievePacket<Result_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY>(packet, responseString);

        if (result.ERROR != ErrorCodes.Success)
        {
            // If the key check fails the saved snapshot is destroyed, so the interrupted raid is
            // not restored.
            GameSnapShotSystem.instance.DestroySnapShot();

            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        if(result.rank_list != null)
        {
            foreach(GuildRaidMemberRankingList data in result.rank_list)
            {
                data.rank += 1;

                GuildRaidGuildMemberRankInfo member = GuildRaidRankManager.instance.GetGuildMemberRankInfo(data.friend_idx);

                if (member != null)
                {
                    member.Update(data);
                }
                else 
                {
                    GuildRaidRankManager.instance.AddGuildMemberRankInfo(new GuildRaidGuildMemberRankInfo(data));
                }
            }
            GuildRaidRankManager.instance.SortAndSCRMemberRank();
        }
        // After the member ranks are merged the interrupted game stage is restored; the rank
        // update runs first so the restored stage sees current ranks.
        GameApp.instance.RestoreGameStage(false);
    }
    #endregion

    #region Lobby
    /// <summary>
    /// Sends the whole set of login data requests in one pass to load the lobby; each reply arrives
    /// later in its own handler.
    /// </summary>
    void RequestLobbyPacket()
    {
        // The flag is set to true while the login requests are sent and set to false before the
        // promotion request, so only SendGetPromotionInfo goes out without it.
        PacketLockManager.instance.isProceedToLogin = true;
        // Raises the packet timeout to 120 seconds for this burst of requests.
        NetworkDefine.PacketTimeOutSecond = 120.0f;
        // Achievements are cleared first so the daily and permanent achievement replies fill an
        // empty store.
        AchievementManager.instance.Clear();
        SendUpdateDailyAchievementsWhenLogin();
        SendUpdatePermanentAchievementsWhenLogin();
        // The -1 mastery index and the empty index lists below are passed through unchanged as the
        // request fields.
        SendGetMyMasteryInfo(-1);
        List<long> crsIdxList = new List<long>();
        SendGetMyCreatureInfo(crsIdxList);
        SendGetMyMonsterInfo();
        List<long> itemIdxList = new List<long>();
        SendGetMyEquipmentInfo(itemIdxList);
        SendGetMyItemInfo();
        SendGetMyCostumeInfo();
        SendGetMySoulGearInfo();
        SendGetAttackTeam();
        SendUpdateStaminaTime();
        SendGetClearStage();
        SendGetClearInfinityDungeon();
        SendGetMyReadSubStoryInfo();
        SendGetFriendList();
        SendGetFriendReqList();
        SendTutorialGetClear();
        SendGetPVPTeam();
        Send_GetMyExpeditionInfo();
        SendGetOnTimeEventTable();
        SendGetEventCoinEvent();
        SendShopDataList();
        SendGetLaboratoryInfo();
        SendGetEventReward();
        SendGetDimensionStatInfo();
        SendGetMyPackageShopPopupInfoWhenLogin();
        SendGetGuildLoginInfo();
        PacketLockManager.instance.isProceedToLogin = false;
        SendGetPromotionInfo();
    }
    #endregion

    #region Account
    public void SendGetServerInfo()
    {
        Packet_GET_SERVER_INFO packet = new Packet_GET_SERVER_INFO();
		// The status is marked Queried before the request goes out, so it is already set when
		// OnGetServerInfo runs.
		gameUpdateStatus = GameUpdateStatus.Queried;
		NetworkYelshoi.instance.SetDefaultYelshoi();

		_Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetServerInfo));
    }

    /// <summary>
    /// Builds a login seed from 4 cryptographically random bytes read as one Int32, so any int
    /// value including negatives can come out; the byte order follows the platform's endianness.
    /// </summary>
    static int CreateLoginSeed()
    {
        byte[] bytes = new byte[4];
        new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

	public bool SendLogin(string accountType, string accountID, string password)
	{
        Packet_LOGIN_ANDROID packet = new Packet_LOGIN_ANDROID();
        // The security cookie, country and language are sent with every login packet.
        packet.xign_cookie = SecureDataManager.xigncodeCookie;
        packet.country = GetCountry().ToString();
        packet.language = GetLanguage().ToString();
        
        // SetDefaultYelshoi runs before YelshoiString here and in the other account senders, so
        // the account ID is transformed from the default state each time.
        NetworkYelshoi.instance.SetDefaultYelshoi();
        packet.site_user_id = NetworkYelshoi.instance.YelshoiString(accountID);
        // For this login path the npa_code field takes the same transformed account ID as
        // site_user_id.
        packet.npa_code = packet.site_user_id;

        packet.platform_type = 9;
        // A fresh random seed goes into Well512 for each login, and the MD5 hash of its first
        // output (as a decimal string) becomes the login code, so two logins do not send the same
        // code.
        Well512 well512 = new Well512(CreateLoginSeed());
        packet.login_code = NetworkYelshoi.instance.GetMD5Hash(well512.Next().ToString());

        // The wait-for-lobby display opens before the send if the title window exists; the method
        // returns whatever _Send returns.
        TitleGUI title = GUIManager.instance.GetWindow(WindowType.Title) as TitleGUI;

        if(title != null)
        {
            title.OpenWaitGoLobby();
        }

        bool result = _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnLogin));
		
		return result;
	}

    public bool SendLoginWithNPA(string npaUserId, string npaToken, string npaCode)
    {
        Packet_LOGIN_ANDROID packet = new Packet_LOGIN_ANDROID();
        packet.xign_cookie = SecureDataManager.xigncodeCookie;
        packet.country = GetCountry().ToString();
        packet.language = GetLanguage().ToString();

        NetworkYelshoi.instance.SetDefaultYelshoi();
        packet.site_user_id = NetworkYelshoi.instance.YelshoiString(npaUserId);
        // Here the platform type comes from the configured NPA login type, while the plain login
        // always sends 9.
        packet.platform_type = (int)ConvertValue(GameConfig.npaLoginType);
        packet.npa_token = npaToken;
        packet.npa_code = NetworkYelshoi.instance.YelshoiString(npaCode);

        Well512 well512 = new Well512(CreateLoginSeed());
        packet.login_code = NetworkYelshoi.instance.GetMD5Hash(well512.Next().ToString());

        // The send is deferred to a coroutine, so this method returns true before the request goes
        // out and cannot report a failed send.
        StartCoroutine(CourutineSendLoginWithNPA(packet));

        return true;
    }

    /// <summary>
    /// Takes the base Packet_LOGIN type, which the Packet_LOGIN_ANDROID built by the caller
    /// converts to; opens the wait display, then waits 0.1 seconds before sending so the display is
    /// up first.
    /// </summary>
    IEnumerator CourutineSendLoginWithNPA(Packet_LOGIN packet)
    {
        TitleGUI title = GUIManager.instance.GetWindow(WindowType.Title) as TitleGUI;

        if (title != null)
        {
            title.OpenWaitGoLobby();
        }

        yield return new WaitForSeconds(0.1f);

        _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnLogin));
    }

    public bool SendChangeTimeZone(int zone_offset)
    {
        Packet_CHANGE_COUNTRY packet = new Packet_CHANGE_COUNTRY();
        packet.zone_offset = zone_offset;
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnChangeTimeZone));
    }
	
    public bool SendLogout()
    {
        // Nothing is sent unless there is a lord index other than -1 and an access code that is
        // not empty; either missing value returns false.
        if (_lordIdx == -1)
        {
            return false;
        }
        if (string.Empty == _accessCode)
        {
            return false;
        }

        // Live packets are switched off before the logout request, so no more live packets are
        // sent once logout has started.
        instance.isEnableLivePacket = false;
        Packet_LOGOUT packet = new Packet_LOGOUT();
        bool result = _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnLogOut));
        return result;
    }

    public bool SendGetMyInfo()
    {
        Packet_GET_MY_INFO packet = new Packet_GET_MY_INFO();
        bool result = _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetMyInfo));
        // All packets are locked right after this request is queued; the lock is set even when
        // _Send returns false.
        PacketLockManager.instance.isAllPacketLock = true;
        return result;
    }

    public bool SendCreateAccount(string nickName, string accountID, string unknown, bool isMaleLord)
    {
        Packet_CREATE_ACCOUNT packet = new Packet_CREATE_ACCOUNT();
        NetworkYelshoi.instance.SetDefaultYelshoi();
        packet.nick_name = nickName;
        packet.site_user_id = NetworkYelshoi.instance.YelshoiString(accountID);
        // npa_code comes from the manager's npaUserCode field, not from the method's parameters.
        packet.npa_code = NetworkYelshoi.instance.YelshoiString(npaUserCode);
        packet.kakao_id = string.Empty;
        packet.lord_gender = 1;
        packet.country = GetCountry().ToString();
        packet.language = GetLanguage().ToString();
        // The zone offset comes from the device's current UTC offset, and the starting profile
        // line is the default text from the string table.
        packet.zone_offset = UtilFunc.GetUtcOffset();
        packet.line = StringTableManager.GetString(UIText.DefaultMyWord);
        packet.platform_type = (int)ConvertValue(GameConfig.npaLoginType);

        bool result = _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnCreateAccount));
        return result;
    }

    public bool SendUnregister()
    {
        Packet_UNREGISTER packet = new Packet_UNREGISTER();	
        packet.site_user_id = siteID;
        return _Send(NetworkDefine.urlGameServer,packet, new WWWOnPacket(OnUnregister));
    }

	public bool SendUnregisterCancel(string accountID)
	{
		Packet_UNREGISTER_CANCEL packet = new Packet_UNREGISTER_CANCEL();	
		// The manager state is cleared before the cancel request is built and sent.
		instance.Clear();
		NetworkYelshoi.instance.SetDefaultYelshoi();
		packet.site_user_id = NetworkYelshoi.instance.YelshoiString(accountID);
		bool result = _Send(NetworkDefine.urlGameServer,packet, new WWWOnPacket(OnUnregisterCancel));
		return result;
	}
	public bool SendOpenMastery(List<ReqOpenMastery> openCodes)
	{
        Packet_OPEN_MASTERY packet = new Packet_OPEN_MASTERY();
		packet.open_codes = openCodes;

		bool result = _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnOpenMastery));
		return result;
	}

	public bool SendResetMastery(long resetIdx)
	{
		Packet_RESET_MASTERY packet = new Packet_RESET_MASTERY();
		packet.reset_idx = resetIdx;
		bool result = _Send(NetworkDefine.urlGameServer,packet, new WWWOnPacket(OnResetMastery));
		
		return result;
	}

    public bool SendGetMyCreatureInfo(List<long> crsIdxList)
    {
        Packet_GET_MY_CREATURE_INFO packet = new Packet_GET_MY_CREATURE_INFO();
        packet.crs_idx_list = crsIdxList;
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetMyCreatureInfo));
    }

    public bool SendGetMyMonsterInfo()
    {
        Packet_GET_MY_MONSTER_INFO packet = new Packet_GET_MY_MONSTER_INFO();
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetMyMonsterInfo));
    }

    public bool SendGetMyItemInfo()
    {
        Packet_GET_MY_ITEM_INFO packet = new Packet_GET_MY_ITEM_INFO();
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetMyItemInfo));
    }

    public bool SendGetMyCostumeInfo()
    {
        Packet_GET_MY_COSTUME_INFO packet = new Packet_GET_MY_COSTUME_INFO();
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetMyCostumeInfo));
    }

    public bool SendGetMySoulGearInfo()
    {
        Packet_GET_MY_SOULGEAR_INFO packet = new Packet_GET_MY_SOULGEAR_INFO();
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnGetMySoulGearInfo));
    }

	public bool SendGetMyMasteryInfo(long masteryIdx)
	{
		Packet_GET_MY_MASTERY_INFO packet = new Packet_GET_MY_MASTERY_INFO();
		packet.mastery_idx = masteryIdx;
		return _Send(NetworkDefine.urlGameServer,packet, new WWWOnPacket(OnGetMyMasteryInfo));
	}

    public bool SendPotentialRenovate(long originIdx, long ptInstanceID)
    {
        // The single and 10-times potential upgrade calls send the same two indexes, in different
        // packet types with different reply handlers.
        Packet_GRADEUP_CREATURE packet = new Packet_GRADEUP_CREATURE();
        packet.origin_idx = originIdx;
        packet.potential_idx = ptInstanceID;

        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnPotentialRenovate));
    }

    public bool SendPotential10Renovate(long originIdx, long ptInstanceID)
    {
        Packet_GRADEUP_MULTI_CREATURE packet = new Packet_GRADEUP_MULTI_CREATURE();
        packet.origin_idx = originIdx;
        packet.potential_idx = ptInstanceID;
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnPotential10Renovate));
    }

    public bool SendUnlockPotential(long originIdx, long ptInstanceID)
    {
        Packet_UNLOCK_POTENTIAL packet = new Packet_UNLOCK_POTENTIAL();
        packet.origin_idx = originIdx;
        packet.potential_idx = ptInstanceID;
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnUnlockPotential));
    }

    public bool SendUpgradePotentialSlot(long originIdx, long ptInstanceID)
    {
        Packet_UPGRADE_POTENTIAL_SLOT packet = new Packet_UPGRADE_POTENTIAL_SLOT();
        packet.origin_idx = originIdx;
        packet.potential_idx = ptInstanceID;
        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnUpgradePotentialSlot));
    }

    public bool Send_RollbackGradeUpCreature(long crs_idx, long petential_idx)
    {
        Packet_ROLLBACK_GRADEUP_CREATURE packet = new Packet_ROLLBACK_GRADEUP_CREATURE();
        packet.crs_idx = crs_idx;
        // The potential index is sent in the rollback_idx field.
        packet.rollback_idx = petential_idx;

        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnRollbackGradeUpCreature));
    }

    public bool SendSelectPotentialGradeUPCreature(long crs_idx, long potential_idx)
    {
        Packet_SELECT_GRADEUP_CREATURE packet = new Packet_SELECT_GRADEUP_CREATURE();
        packet.crs_idx = crs_idx;
        packet.potential_idx = potential_idx;

        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnSelectPotentailGradeUpCreature));
    }


    public bool SendSelectPotentialGradeUP10Creature(long crs_idx, long before_potential_idx, long potential_multi_idx, int selectIndex)
    {
        Packet_SELECT_GRADEUP_MULTI_CREATURE packet = new Packet_SELECT_GRADEUP_MULTI_CREATURE();
        packet.crs_idx = crs_idx;
        packet.potential_idx = before_potential_idx;
        packet.potential_multi_idx = potential_multi_idx;
        // The selected index is sent counting from 1, so index 2 goes as 3; when
        // Global.IsValidValue rejects it, -1 is sent instead.
        packet.selected_num = Global.IsValidValue(selectIndex) ? selectIndex + 1 : -1;

        return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnSelectPotentailGradeUp10Creature));
    }
    #endregion
}
