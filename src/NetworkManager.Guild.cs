/*
 * Handles server responses for nickname purchase, event coin tables, equipment locking and most
 * guild features, plus two guild request senders. Each handler receives the posted request JSON
 * and the response text. It rebuilds the request packet, parses a typed result with
 * ParseRecievePacket and returns early on any non-OK ERROR after showing a server or client alarm.
 * On success it updates singleton managers such as GuildSystemManager, LordUserManager and
 * EventManager, then raises EventGenerator events to refresh the UI. Several handlers chain
 * further calls, such as ProcessLogin, SendModifyMessageGuild or SendGetAttendanceRewardList, and
 * many reset the shared PacketLockManager.waitingServerTime.
 */
#region Using

using System;
using UnityEngine;
using Ionic.Zlib;
using NPA;
using MiniJSON;
using NxJson;

#endregion

public partial class NetworkManager : MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener
{
    /// <summary>
    /// The rename purchase goes through the shop-buy packet and result types. The already-has-nick
    /// and reserve errors show a client message keyed by that error code. Any other failure shows
    /// the server's own message for the command.
    /// </summary>
    private void OnChangeNickName(string postString, string responseString)
    {
        Packet_SHOP_BUY packet = UtilFunc.JsonDeserialize<Packet_SHOP_BUY>(postString);
        Result_SHOP_BUY result = ParseRecievePacket<Result_SHOP_BUY>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            if (result.ERROR == ErrorCodes.ERROR_ALREADY_HAS_NICK)
            {
                AlarmManager.instance.AlarmClientMessage(ErrorCodes.ERROR_ALREADY_HAS_NICK);
            }
            else if (result.ERROR == ErrorCodes.ERROR_RESERVE_ERROR)
            {
                AlarmManager.instance.AlarmClientMessage(ErrorCodes.ERROR_RESERVE_ERROR);
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            }
            return;
        }

        // The tracking helper is created before UpdateServerData and its SendStateChange runs only
        // after UpdateLordInfo, so the two calls bracket the lord update; keep that order when
        // moving these lines.
        IXMERO.Tracking.SkullsHelper helper = new IXMERO.Tracking.SkullsHelper("shop", "purchase_rename", null);

        // UpdateServerData returns a LordFlag for the applied lord_info, and the same flag is
        // handed to UpdateLordInfo so listeners refresh from it.
        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info);

        EventGenerator.instance.UpdateLordInfo(lordFlag);

        helper.SendStateChange();

        IXMERO.Tracking.UserEvent.SendNewUsername();

        // shop_code arrives as a hex string and is converted with ConvertHexU32 before the
        // purchase-complete event, which also receives the whole result.
        EventGenerator.instance.UpdateShopBuyComplete(DataFunc.ConvertHexU32(result.shop_code), result);
    }

    /// <summary>
    /// This handler is part of the login chain. In the lobby, ProcessLogin is called on both the
    /// error path and the success path, so a failed table fetch still lets login continue.
    /// </summary>
    private void OnGetEventCoinEventTable(string postString, string responseString)
    {
        Packet_GET_EVENT_COIN_EVENT_TABLE packet = UtilFunc.JsonDeserialize<Packet_GET_EVENT_COIN_EVENT_TABLE>(postString);
        Result_GET_EVENT_COIN_EVENT_TABLE result = ParseRecievePacket<Result_GET_EVENT_COIN_EVENT_TABLE>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            
            if(GameApp.instance.gameSceneType == GameSceneType.Lobby)
            {
                networkContentHelper.ProcessLogin();
            }
            return;
        }

        // Coin data is cleared before either branch runs. When is_update is false, the data
        // therefore comes only from LoadEventCoinDataCache and is never mixed with earlier
        // in-memory entries.
        EventManager.instance.EventCoinClear();

        // When is_update is true, the server sent fresh tables: all three lists are rebuilt into
        // the manager and written to the cache. When it is false, the last saved cache is loaded
        // instead.
        if(result.is_update == true)
        {
            // The time index is replaced only in the fresh-data branch; the cached branch leaves
            // the stored eventCoinEventTableIdx unchanged.
            EventManager.instance.eventCoinEventTableIdx = result.event_coin_time_idx;

            // A null or empty list is skipped without error. Each entry is wrapped in a new info
            // object before it is added, and the same pattern repeats for rewards and equip
            // success odds.
            if (result.system_event_coin_event != null && result.system_event_coin_event.Count > 0)
            {
                foreach (SystemEventCoinEventTable eventCoinEvent in result.system_event_coin_event)
                {
                    EventCoinEventInfo eventCoinEventInfo = new EventCoinEventInfo();
                    eventCoinEventInfo.AddEventCoinEventInfo(eventCoinEvent);
                    EventManager.instance.AddEventInfo(eventCoinEventInfo);
                }
            }

            if (result.system_event_coin_reward != null && result.system_event_coin_reward.Count > 0)
            {
                foreach (SystemEventCoinRewardTable eventCoinRewardTable in result.system_event_coin_reward)
                {
                    EventCoinRewardInfo eventCoinRewardInfo = new EventCoinRewardInfo();
                    eventCoinRewardInfo.AddEventCoinRewardInfo(eventCoinRewardTable);
                    EventManager.instance.AddEventRewardInfo(eventCoinRewardInfo);
                }
            }

            if (result.system_event_coin_equip_success_prob != null && result.system_event_coin_equip_success_prob.Count > 0)
            {
                foreach (SystemEventCoinEquipSuccessProb eventCoinEquip in result.system_event_coin_equip_success_prob)
                {
                    EventCoinEquipSuccessInfo eventCoinEquipSuccess = new EventCoinEquipSuccessInfo();
                    eventCoinEquipSuccess.AddEventCoinEquipSuccessInfo(eventCoinEquip);
                    EventManager.instance.AddEventEquipSuccessInfo(eventCoinEquipSuccess);
                }
            }

            // The cache is saved only after all three lists have been added, so it holds the
            // complete set from this response.
            EventManager.instance.SaveEventCoinDataCache();
        }
        else
        {
            EventManager.instance.LoadEventCoinDataCache();
        }

        // This runs after both branches, once the tables are in place from the server or from the
        // cache.
        EventManager.instance.SetCurrentEventCoin();

        if(GameApp.instance.gameSceneType == GameSceneType.Lobby)
        {
            networkContentHelper.ProcessLogin();
        }
    }

    /// <summary>
    /// This handler applies the server's reply to a disassembly lock toggle. On error in the lobby
    /// it also calls ProcessLogin, as the coin table handler does.
    /// </summary>
    private void OnSetEquipmentDisassemblyLock(string postString, string responseString)
    {
        Packet_EQUIPMENT_LOCK packet = UtilFunc.JsonDeserialize<Packet_EQUIPMENT_LOCK>(postString);
        Result_EQUIPMENT_LOCK result = ParseRecievePacket<Result_EQUIPMENT_LOCK>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);

            if (GameApp.instance.gameSceneType == GameSceneType.Lobby)
            {
                networkContentHelper.ProcessLogin();
            }
            return;
        }

        // If the result carries no equipment, the call succeeds silently: no inventory update and
        // no UI event.
        if (result.equipment != null)
        {
            InventoryEquipmentManager.instance.UpdateItem(result.equipment);

            // The event carries the item's equip_idx and true so the inventory view can refresh
            // just that entry for the DisAssemblyLock change.
            EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.DisAssemblyLock, result.equipment.equip_idx, true);
        }
    }

    /// <summary>
    /// This is a login step. ProcessLogin runs after the alarm on error and after the guild state
    /// is set on success, so login proceeds either way.
    /// </summary>
    private void OnGetGuildLoginInfo(string postString, string responseString)
    {
        Packet_GET_MY_GUILD_INFO packet = UtilFunc.JsonDeserialize<Packet_GET_MY_GUILD_INFO>(postString);
        Result_GET_MY_GUILD_INFO result = ParseRecievePacket<Result_GET_MY_GUILD_INFO>(packet, responseString);
        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
            return;
        }

        // Attendance info is reset before SetMyGuildState. The false passed here differs from the
        // true passed by OnGetMyGuildInfomation for the same result type.
        GuildSystemManager.instance.InitGuildAttInfo();

        GuildSystemManager.instance.SetMyGuildState(result.guild_info, result.guild_member, false);

        networkContentHelper.ProcessLogin();
    }

    /// <summary>
    /// An error and an empty guild_lists both show the same NotFoundGuildList client text instead
    /// of the server message, and in both cases the stored recommend list is left untouched.
    /// </summary>
    private void OnGetNoMemberGetRecommnedGuildList(string postString, string responseString)
    {
        Packet_REQ_SEARCH_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_SEARCH_GUILD>(postString);
        Result_REQ_SEARCH_GUILD result = ParseRecievePacket<Result_REQ_SEARCH_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmClientMessage(StringTableManager.GetGuildText(GuildText.NotFoundGuildList));
            return;
        }

        if (result.guild_lists.Count <= 0)
        {
            AlarmManager.instance.AlarmClientMessage(StringTableManager.GetGuildText(GuildText.NotFoundGuildList));
            return;
        }

        GuildSystemManager.instance.UpdateRecommendGuildList(result.guild_lists);
        EventGenerator.instance.UpdateGuildRecommendGuild();
    }

    /// <summary>
    /// Unlike OnGetNoMemberGetRecommnedGuildList, there is no empty-list check: an empty
    /// guild_lists is stored as is and the guild lobby still opens in NoMember mode.
    /// </summary>
    private void OnGetRecommendGuildListAfterLeaveGuild(string postString, string responseString)
    {
        Packet_REQ_SEARCH_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_SEARCH_GUILD>(postString);
        Result_REQ_SEARCH_GUILD result = ParseRecievePacket<Result_REQ_SEARCH_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        GuildSystemManager.instance.UpdateRecommendGuildList(result.guild_lists);
        EventGenerator.instance.UpdateGuildRecommendGuild();
        EventGenerator.instance.UpdateGuildOpenLobby(GuildUserType.NoMember);
    }


    public void OnGetGuildGetInviteList(string postString, string responseString)
    {
        // This restores waitingServerTime to 3. The Send methods in this file set it to 0 just
        // before their requests.
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_INVITED_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_INVITED_LIST>(postString);
        Result_GET_INVITED_LIST result = ParseRecievePacket<Result_GET_INVITED_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The stored invite list is refreshed before the tab event so the InviteList tab reads the
        // new data when it opens.
        GuildSystemManager.instance.UpdateInvitedGuildList(result.guild_list);
        EventGenerator.instance.UpdateGuildOpenTab(GuildNoMemberTabType.InviteList);
    }

    /// <summary>
    /// seq only picks the callback. With 0, OnGetGuildGetNewInfoInviteList stores the list and
    /// refreshes new-info state. With any other value, such as 1,
    /// OnGetGuildGetNewInfoInviteListOpenMenu only sets the invite new mark. The method returns
    /// _Send's bool unchanged.
    /// </summary>
    public bool SendGuildNewInfoInviteList(byte seq)
    {
        Packet_GET_INVITED_LIST packet = new Packet_GET_INVITED_LIST();
        // The wait is set to 0 for this request, and both possible callbacks set it back to 3 on
        // arrival.
        PacketLockManager.instance.waitingServerTime = 0f;

        if (seq == 0)
        {
            return _Send(NetworkDefine.urlGameServer, packet, OnGetGuildGetNewInfoInviteList);
        }
        else
        {
            return _Send(NetworkDefine.urlGameServer, packet, OnGetGuildGetNewInfoInviteListOpenMenu);
        }
        
    }

    public void OnGetGuildGetNewInfoInviteList(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_INVITED_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_INVITED_LIST>(postString);
        Result_GET_INVITED_LIST result = ParseRecievePacket<Result_GET_INVITED_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The invite list is stored first so UpdateGuildNewInfo computes new-info state from the
        // latest invites.
        GuildSystemManager.instance.UpdateInvitedGuildList(result.guild_list);
        GuildSystemManager.instance.UpdateGuildNewInfo();
    }

    /// <summary>
    /// The invite list is not stored here. Only the new mark changes: true when at least one invite
    /// exists, false when the list is empty or the request failed.
    /// </summary>
    public void OnGetGuildGetNewInfoInviteListOpenMenu(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_INVITED_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_INVITED_LIST>(postString);
        Result_GET_INVITED_LIST result = ParseRecievePacket<Result_GET_INVITED_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            EventGenerator.instance.UpdateRequstInviteNewMark(false);
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        if(result.guild_list.Count > 0)
        {
            EventGenerator.instance.UpdateRequstInviteNewMark(true);
        }
        else
        {
            EventGenerator.instance.UpdateRequstInviteNewMark(false);
        }
    }

    /// <summary>
    /// This sends a join-request list query with waitingServerTime lowered to 0.
    /// OnGetGuildNewInfoJoinGuildList restores it and refreshes new-info state.
    /// </summary>
    public bool SendGuildNewInfoJoinGuildList()
    {
        Packet_GET_REQ_LIST packet = new Packet_GET_REQ_LIST();
        PacketLockManager.instance.waitingServerTime = 0f;
        return _Send(NetworkDefine.urlGameServer, packet, OnGetGuildNewInfoJoinGuildList);
    }

    public void OnGetGuildNewInfoJoinGuildList(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_REQ_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_REQ_LIST>(postString);
        Result_GET_REQ_LIST result = ParseRecievePacket<Result_GET_REQ_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The request members are stored before UpdateGuildNewInfo, matching the invite-list
        // handler's order.
        GuildSystemManager.instance.UpdateRequestMember(result.req_list);
        GuildSystemManager.instance.UpdateGuildNewInfo();
    }

    /// <summary>
    /// On failure, RemovePostAfterReqGuildInfo runs before the alarm. On success, the gold cost is
    /// applied locally, because this result is not read for lord data.
    /// </summary>
    private void OnGetNoMemberBuildGuild(string postString, string responseString)
    {
        Packet_REQ_ESTABLISH_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_ESTABLISH_GUILD>(postString);
        Result_REQ_ESTABLISH_GUILD result = ParseRecievePacket<Result_REQ_ESTABLISH_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            EventGenerator.instance.RemovePostAfterReqGuildInfo();
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The new gold is computed on the client from the cost in guildBuildData. For example,
        // 5000 gold with requireGold 1000 gives useLordData.gold 4000.
        int beforeGold = LordUserManager.instance.lordUser.gold;
        LordInfo useLordData = new LordInfo();
        useLordData.gold = LordUserManager.instance.lordUser.gold - GuildSystemManager.instance.guildBuildData.requireGold;

        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(useLordData);
        EventGenerator.instance.UpdateLordInfo(lordFlag);

        int afterGold = LordUserManager.instance.lordUser.gold;
        // The logged amount is the gold read after the update minus the gold read before it, so
        // the 5000 to 4000 case records -1000.
        GameStatistics.instance.Gold("social_group", afterGold - beforeGold, "create_social_group");

        GuildReserveEventData data = new GuildReserveEventData();
        // The guild name comes from the request packet, not the result, so the build directing
        // event shows the name the user typed.
        data.guildname = packet.guild_name;

        GuildSystemManager.instance.SetGuildDirectingEvent(GuildDirectingEvent.GuildBuild, data);
        GuildSystemManager.instance.OpenGuildMenu(GuildMenuOpenType.ResultNetworkRequstGuild);
    }

    private void OnGetGuildMasterRequestManage(string postString, string responseString)
    {
        Packet_REQ_MANAGE_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_MANAGE_GUILD>(postString);
        Result_REQ_MANAGE_GUILD result = ParseRecievePacket<Result_REQ_MANAGE_GUILD>(packet, responseString);

        // manage_idx is narrowed to a byte before the enum cast, so only its low eight bits pick
        // the GuildManageType.
        GuildManageType type = (GuildManageType)((byte)packet.manage_idx);

        if (result.ERROR != ErrorCodes.OK)
        {
            // An already-joined error still refreshes the master's request-member view for this
            // type before the server message, so a stale applicant entry can update.
            if (result.ERROR == ErrorCodes.ERROR_GUILD_ALREADY_JOINED)
            {
                EventGenerator.instance.UpdateGuildMasterRequestMember(type);
            }

            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        EventGenerator.instance.UpdateGuildMasterRequestMember(type);
        // Accept and Refuse refresh the request new mark. Accept, Eliminate and Takeover post a
        // notice built from guildReserveData. Takeover also clears member info after its notice.
        // Any other type gets only the member refresh above.
        switch (type)
        {
            case GuildManageType.Accept:
                EventGenerator.instance.UpdateRequestNewMarkEvent();
                EventGenerator.instance.UpdateGuildNoticeEvent(GuildEvent.GuildMasterAccept,
                    GuildSystemManager.instance.guildReserveData);
                break;
            case GuildManageType.Refuse:
                EventGenerator.instance.UpdateRequestNewMarkEvent();
                break;
            case GuildManageType.Eliminate:
                EventGenerator.instance.UpdateGuildNoticeEvent(GuildEvent.GuildMemberEliminating,
                    GuildSystemManager.instance.guildReserveData);
                break;
            case GuildManageType.Takeover:
                EventGenerator.instance.UpdateGuildNoticeEvent(GuildEvent.GuildMasterTakeover,
                    GuildSystemManager.instance.guildReserveData);
                GuildSystemManager.instance.ClearMemberInfo();
                break;
        }
    }

    /// <summary>
    /// The GET_REQ_LIST result is used three ways in this file. This handler stores it as request
    /// members and refreshes that list.
    /// </summary>
    private void OnGetRequestJoinGuildList(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_REQ_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_REQ_LIST>(postString);
        Result_GET_REQ_LIST result = ParseRecievePacket<Result_GET_REQ_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        GuildSystemManager.instance.UpdateRequestMember(result.req_list);
        EventGenerator.instance.UpdateRequestMember();
    }

    /// <summary>
    /// Only the new mark is derived from this req_list; GuildSystemManager is not updated.
    /// </summary>
    private void OnGetRequestSimpleJoinGuildList(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_REQ_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_REQ_LIST>(postString);
        Result_GET_REQ_LIST result = ParseRecievePacket<Result_GET_REQ_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        EventGenerator.instance.UpdateGuildNewMark(result.req_list);
    }

    /// <summary>
    /// Here the same req_list result fills the recommend-member list for the invite screen.
    /// </summary>
    private void OnGetRecommedInvitedMemberList(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_REQ_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_REQ_LIST>(postString);
        Result_GET_REQ_LIST result = ParseRecievePacket<Result_GET_REQ_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        GuildSystemManager.instance.UpdateRecommendMember(result.req_list);
        EventGenerator.instance.UpdateInviteMemberList();
    }

    private void OnGetInviteMmeber(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_REQ_INVITE_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_INVITE_GUILD>(postString);
        Result_REQ_INVITE_GUILD result = ParseRecievePacket<Result_REQ_INVITE_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            // The not-clear-stage error maps to the GuildBuildNotEnoughStatge client text instead
            // of the server message.
            if (result.ERROR == ErrorCodes.ERROR_GUILD_NOT_CLEAR_STAGE)
            {
                AlarmManager.instance.AlarmClientMessage(StringTableManager.GetGuildText(GuildText.GuildBuildNotEnoughStatge));
            }
            else
            {
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            }

            return;
        }

        // The invited lord index is read from the request packet, since the result is not used for
        // it on success.
        GuildSystemManager.instance.SetGuildMasterInvitedMember(packet.invited_lord_idx);
    }

    /// <summary>
    /// Friend search results go into the same recommend-member list and raise the same event as
    /// OnGetRecommedInvitedMemberList, so both feed one invite view.
    /// </summary>
    private void OnGetSearchInviteMember(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_REQ_SEARCH_FRIEND packet = UtilFunc.JsonDeserialize<Packet_REQ_SEARCH_FRIEND>(postString);
        Result_REQ_SEARCH_FRIEND result = ParseRecievePacket<Result_REQ_SEARCH_FRIEND>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        GuildSystemManager.instance.UpdateRecommendMember(result.friend_lists);
        EventGenerator.instance.UpdateInviteMemberList();
    }

    private void OnGetDisbandGuild(string postString, string responseString)
    {
        Packet_REQ_DESTROY_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_DESTROY_GUILD>(postString);
        Result_REQ_DESTROY_GUILD result = ParseRecievePacket<Result_REQ_DESTROY_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }
        // A successful disband only raises the directing event; no guild state is cleared in this
        // handler.
        EventGenerator.instance.UpdateGuildDirectingEvent();
    }

    private void OnGetModifyMessageGuild(string postString, string responseString)
    {
        Packet_REQ_MANAGE_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_MANAGE_GUILD>(postString);
        Result_REQ_MANAGE_GUILD result = ParseRecievePacket<Result_REQ_MANAGE_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // manage_idx 5 updates the notice text and 6 updates the intro text, both from the
        // request's guild_message. Any other index raises no notice event.
        if (packet.manage_idx == 5)
        {
            EventGenerator.instance.UpdateGuildNotice(GuildIntroType.NoticeMessage, packet.guild_message);
        }
        else if(packet.manage_idx == 6)
        {
            EventGenerator.instance.UpdateGuildNotice(GuildIntroType.IntroMessage, packet.guild_message);
        }

        // A pending intro message is chained as a follow-up request with index 6 for the same
        // selected_lord_idx. For example, saving both texts sends the notice as 5 first, and this
        // response then sends the stored intro. The field is cleared before sending so it is
        // queued only once.
        if (GuildSystemManager.instance.tempIntroMessage != null)
        {
            String message = GuildSystemManager.instance.tempIntroMessage;
            GuildSystemManager.instance.tempIntroMessage = null;
            instance.SendModifyMessageGuild(packet.selected_lord_idx, 6, message);
        }
    }

    private void OnGetMyGuildInfomation(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_MY_GUILD_INFO packet = UtilFunc.JsonDeserialize<Packet_GET_MY_GUILD_INFO>(postString);
        Result_GET_MY_GUILD_INFO result = ParseRecievePacket<Result_GET_MY_GUILD_INFO>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // true is passed here, while the login path passes false for the same data.
        GuildSystemManager.instance.SetMyGuildState(result.guild_info, result.guild_member, true);
    }

    private void OnGetMyGuildReRequestInfomation(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_MY_GUILD_INFO packet = UtilFunc.JsonDeserialize<Packet_GET_MY_GUILD_INFO>(postString);
        Result_GET_MY_GUILD_INFO result = ParseRecievePacket<Result_GET_MY_GUILD_INFO>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            // On error, the handler asks SendGetMyGuildReRequestInfomation to try again. The alarm
            // is shown only when that call returns false.
            if (SendGetMyGuildReRequestInfomation())
            {
                return;
            }
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // On success, it sets the guild info and raises the post-request event that
        // OnGetNoMemberBuildGuild and OnGetGuildDoAction remove on their failure paths.
        GuildSystemManager.instance.SetMyGuildInfo(result.guild_info, result.guild_member);
        EventGenerator.instance.UpdatePostAfterReqGuildInfo();
    }

    private void OnGetNoMemberGuildJoin(string postString, string responseString)
    {
        Packet_REQ_JOIN_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_JOIN_GUILD>(postString);
        Result_REQ_JOIN_GUILD result = ParseRecievePacket<Result_REQ_JOIN_GUILD>(packet, responseString);

        // Only the error path acts here: the error code is passed to the UI before the alarm.
        // Success needs no client change in this handler.
        if (result.ERROR != ErrorCodes.OK)
        {
            EventGenerator.instance.UpdateGuildRequstErrorProcess(result.ERROR);
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }
    }

    private void OnGetGuildDoAction(string postString, string responseString)
    {
        Packet_REQ_DO_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_DO_GUILD>(postString);
        Result_REQ_DO_GUILD result = ParseRecievePacket<Result_REQ_DO_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            // On failure, both the post-request event and the pending directing event are cleared
            // so a later guild-info reply does not play a stale effect.
            EventGenerator.instance.RemovePostAfterReqGuildInfo();
            GuildSystemManager.instance.SetGuildDirectingEvent(GuildDirectingEvent.None, null);

            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // Only a refuse do_flag is acted on. The setRefuesAccept sub flag opens the guild menu,
        // the setRefuesReject sub flag raises the join-refuse event, and any other combination
        // does nothing.
        if (packet.do_flag == (byte)GuildDoendInviteType.refuse &&
            packet.sub_do_flag == (byte)GuildSubDoactionType.setRefuesAccept)
        {
            GuildSystemManager.instance.OpenGuildMenu(GuildMenuOpenType.ResultNetworkRequstGuild);
        }
        else if(packet.do_flag == (byte)GuildDoendInviteType.refuse &&
            packet.sub_do_flag == (byte)GuildSubDoactionType.setRefuesReject)
        {
            EventGenerator.instance.UpdateGuildEvent(GuildEventType.GuildJoinRefuse);
        }
    }

    private void OnGetNoMemberGuildVisit(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_VISIT_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_VISIT_GUILD>(postString);
        Result_GET_VISIT_GUILD result = ParseRecievePacket<Result_GET_VISIT_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The recommend-guild lock is set before the visit data loads. The unknown-user visit
        // handler below does not set it.
        GuildSystemManager.instance.IsReceommendGuildLock = true;
        GuildSystemManager.instance.SetVisitGuildInfo(result.guild_info);
        GuildSystemManager.instance.SetVisitGuildMemberInfo(result.guild_member);
        EventGenerator.instance.UpdateGuildOpenLobby(GuildUserType.VisitMember);
    }

    private void OnGetUnkownUserGuildVisit(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_VISIT_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_VISIT_GUILD>(postString);
        Result_GET_VISIT_GUILD result = ParseRecievePacket<Result_GET_VISIT_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // This handler fills the same visit info as OnGetNoMemberGuildVisit, but it closes the
        // main lobby instead of opening the guild lobby as a visitor.
        GuildSystemManager.instance.SetVisitGuildInfo(result.guild_info);
        GuildSystemManager.instance.SetVisitGuildMemberInfo(result.guild_member);
        EventGenerator.instance.UpdateCloseMainLobbyEnterGuildEvent();
    }

    private void OnGetMemberLeave(string postString, string responseString)
    {
        Packet_REQ_DO_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_DO_GUILD>(postString);
        Result_REQ_DO_GUILD result = ParseRecievePacket<Result_REQ_DO_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The leave notice is raised before ClearGuildMyInfo, while guildReserveData is still set.
        // A fresh recommend list is then requested for the now guildless user.
        EventGenerator.instance.UpdateGuildNoticeEvent(GuildEvent.GuildOut, GuildSystemManager.instance.guildReserveData);
        GuildSystemManager.instance.ClearGuildMyInfo();
        instance.SendGetRecommendGuildListAfterLeaveGuild();
    }

    private void OnGetPreviousDayAttendanceCount(string postString, string responseString)
    {
        Packet_GET_REWARD_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_REWARD_GUILD>(postString);
        Result_GET_REWARD_GUILD result = ParseRecievePacket<Result_GET_REWARD_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The reward count is applied with true here, while the new-mark handler passes false. The
        // locally cached attendance index is then sent with the reward-list request.
        GuildSystemManager.instance.SetGuildRewardAttendanceOnLobby(result.reward_count,true);

        int localCacheIndex = GuildAttendanceDataManager.LoadData();
        SendGetAttendanceRewardList(localCacheIndex);
    }

    private void OnGetPreviousDayNewMark(string postString, string responseString)
    {
        Packet_GET_REWARD_GUILD packet = UtilFunc.JsonDeserialize<Packet_GET_REWARD_GUILD>(postString);
        Result_GET_REWARD_GUILD result = ParseRecievePacket<Result_GET_REWARD_GUILD>(packet, responseString);
        if (result.ERROR != ErrorCodes.OK)
        {
            // On error, the attendance new mark is removed before the alarm so it does not stay on
            // screen.
            GuildSystemManager.instance.RemoveAttendanceNewMarkEvent();
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        GuildSystemManager.instance.SetGuildRewardAttendanceOnLobby(result.reward_count, false);
        EventGenerator.instance.UpdateGuildAttendanceNewMark(result.reward_count);
    }

    private void OnGetAttendanceReward(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_GET_ATTENDANCE_GUILD_LIST packet = UtilFunc.JsonDeserialize<Packet_GET_ATTENDANCE_GUILD_LIST>(postString);

        Result_GET_ATTENDANCE_GUILD_LIST result = ParseRecievePacket<Result_GET_ATTENDANCE_GUILD_LIST>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The && short-circuits, so SetGuildAttedanceData runs only when is_update is true. The
        // cache index is saved only when that call also returns true, so unchanged data keeps the
        // old index.
        if(result.is_update && GuildAttendanceDataManager.instance.SetGuildAttedanceData(result.attendance_guild_list))
        {
            GuildAttendanceDataManager.SaveData(result.attendance_guild_time_idx);
        }

        // The popup opens on every successful reply, whether or not new data arrived.
        GUIManager.instance.OpenWindow(WindowType.GuildAttendRewardPopupUI);
    }

    public void OnGetCheckGuldAttedance(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_REQ_ATTEND_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_ATTEND_GUILD>(postString);
        Result_REQ_ATTEND_GUILD result = ParseRecievePacket<Result_REQ_ATTEND_GUILD>(packet, responseString);

        if (result.ERROR != ErrorCodes.OK)
        {
            // A missing guild gets the CanNotFindInfo client text. Any other error shows the
            // server message.
            if(result.ERROR == ErrorCodes.ERROR_GUILD_NOT_EXIST)
            {
                AlarmManager.instance.AlarmClientMessage(StringTableManager.GetGuildText(GuildText.CanNotFindInfo));
                return;
            }
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The report-in activity is tracked only after a successful attendance check, before the
        // completion event.
        IXMERO.Tracking.ActivityEvent activityEvent = new IXMERO.Tracking.ActivityEvent("report_in", null, "social_group");
        activityEvent.Send();

        EventGenerator.instance.UpdateCheckCompletedAttendanceEvent();
    }

    public void OnGetGuildAttendanceReward(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3f;

        Packet_REQ_REWARD_GUILD packet = UtilFunc.JsonDeserialize<Packet_REQ_REWARD_GUILD>(postString);
        Result_REQ_REWARD_GUILD result = ParseRecievePacket<Result_REQ_REWARD_GUILD>(packet, responseString);

        // These two errors are checked before the general error test. Both refresh the reward view
        // and show the AlreadyReceiveReward text instead of a server message.
        if (result.ERROR == ErrorCodes.ERROR_GUILD_CANNOT_RECEIVE ||
            result.ERROR == ErrorCodes.ERROR_GUILD_OVERTIME_RECEIVE)
        {
            EventGenerator.instance.UpdateAttendaceRewradUpdateEvent();
            AlarmManager.instance.AlarmClientMessage(StringTableManager.GetGuildText(GuildText.AlreadyReceiveReward));
            return;
        }
        if (result.ERROR != ErrorCodes.OK)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }
            
        // On success, the reward message is shown before the reward view refresh.
        AlarmManager.instance.AlarmClientMessage(StringTableManager.GetGuildText(GuildText.GetAlramRewardAttendance));
        EventGenerator.instance.UpdateAttendaceRewradUpdateEvent();
    }
}
