/*
 * Handles server responses for story rewards, friends, visits, mercenaries, expeditions, status
 * lines and mail counts. Each handler rebuilds the request it sent from the posted JSON and parses
 * the reply with ParseRecievePacket. Most handlers show a server alarm and stop on any error code;
 * a few treat a specific error as success or resync. On success they update the singleton managers
 * and then raise EventGenerator events so the UI refreshes. Handlers that log statistics deltas
 * read the old local value before overwriting it with server data, so call order inside them
 * matters.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using Mono.Xml;
using NxJson;
using NPA;

public partial class NetworkManager : MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener
{
	/// <summary>
	/// Applies a sub-story reward: lord stats, one optional piece of equipment, equipment-book
	/// entries, the cleared-reward flag and permanent achievements. The request packet is kept
	/// because the reply does not carry the sub-story code.
	/// </summary>
	private void OnRecvRewardSubStory(string postString, string responseString)
	{
		//////////////////////////////////////////////////////////////////////
		// parse send/recieve packet

		//send
		Packet_RECV_REWARD_SUB_STORY sendPacket = UtilFunc.JsonDeserialize<Packet_RECV_REWARD_SUB_STORY>(postString);

		//recieve
		Result_RECV_REWARD_SUB_STORY resultPacket = ParseRecievePacket<Result_RECV_REWARD_SUB_STORY>(sendPacket, responseString);
		if (resultPacket.ERROR != ErrorCodes.NONE)
		{
			// do not retry
            AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			return;
		}

		//////////////////////////////////////////////////////////////////////

		LordInfo lordInfo = resultPacket.lord_info;
		EquipmentInfo equipmentInfo = resultPacket.add_equip;

		// Resets the reward display before any reward is queued into it below.
		GUIManager.instance.rewardManager.Init();

		// The sub-story id is looked up from the request's code and used twice further down, for
		// the reward flag and the final event.
		SubSceneData ssdata = SubSceneDataManager.GetData( sendPacket.ss_code );

		if( lordInfo != null )
		{
			// The current lord level is passed before UpdateServerData overwrites it, so the
			// reward manager can compare old and new levels.
			GUIManager.instance.rewardManager.LordLevelUpReward( LordUserManager.instance.lordData.lordLevel, lordInfo.lord_level, lordInfo.max_stamina, lordInfo.bt_lord_point, lordInfo.ut_lord_point );

            // The gold delta is taken against the local value before the update; for example, held
            // 1000 and server 1250 logs 250.
            if (Global.IsValidValue(lordInfo.gold))
            {
                GameStatistics.instance.Gold("story", lordInfo.gold - LordUserManager.instance.lordUser.gold, "watch_story");
            }

            // Cash is captured before the update so the difference can be logged afterwards; for
            // example, 50 before and 80 after logs 30.
            var cash = LordUserManager.instance.lordUser.cash;

			// The returned flags tell EventGenerator which lord fields changed.
			LordFlag lordFlag = LordUserManager.instance.UpdateServerData( lordInfo );
			EventGenerator.instance.UpdateLordInfo( lordFlag );

            GameStatistics.instance.SkullsFree("story", LordUserManager.instance.lordUser.cash - cash, "watch_story");
        }


		// get equipment
		if( equipmentInfo != null )
		{
			// The new equipment is wrapped and added to the inventory, then its instance id is
			// saved as newly obtained so it can be flagged as new.
			var equipment = new InventoryEquipmentData( equipmentInfo );
			InventoryEquipmentManager.instance.AddItem( equipment );

            InventoryEquipmentManager.instance.SaveNewEquipmentOptain(equipment.instanceId);

            GameStatistics.instance.OptainEquipment("story", equipmentInfo, "watch_story");
		}

        // Each listed equipment code and book index is registered, and the dictionary is saved
        // once after the loop, not per entry.
        if (resultPacket.equip_books != null)
        {
            foreach (var equip in resultPacket.equip_books)
            {
                EquipmentDictionaryManager.instance.AddEquipmentDataID(equip.equip_code, equip.book_idx);
            }
            EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
        }

        // Marks the sub-story reward as taken, using the id resolved from the request code.
        SubScenarioClearManager.instance.SubScenarioRewardGet(ssdata.subsceneId);

        // Notifications are queued first and shown with a single Notify call only when at least
        // one achievement was set.
        bool dirty = false;

        if( resultPacket.permanent_achieve_arr != null )
        {
            foreach (var item in resultPacket.permanent_achieve_arr)
            {
                if (item.permanent_achieve)
                {
                    // The achievement code arrives as a hex string and is converted to an integer
                    // before lookup.
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(item.acv_permanent_code)));
                    dirty = true;
                }
            }
        }

        if( dirty )
            SystemNotificationManager.instance.Notify();

        // Raised last, after inventory, achievements and lord data are already updated.
        EventGenerator.instance.UpdateSubScenarioEvent(SubScenarioEvent.Reawrd, ssdata.subsceneId);
	}

    /// <summary>
    /// Refills the search list of friends from the server reply.
    /// </summary>
    private void OnSearchFriend(string postString, string responseString)
    {
        // Sets the packet lock's server wait time to 3 seconds for this request.
        PacketLockManager.instance.waitingServerTime = 3.0f;

        Packet_REQ_SEARCH_FRIEND sendPacket = UtilFunc.JsonDeserialize<Packet_REQ_SEARCH_FRIEND>(postString);

        Result_REQ_SEARCH_FRIEND resultPacket = ParseRecievePacket<Result_REQ_SEARCH_FRIEND>(sendPacket, responseString);
        if (resultPacket.ERROR != ErrorCodes.NONE)
        {
            // do not retry
            AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
            return;
        }

        // The previous search results are cleared first so stale entries never mix with the new
        // list.
        FriendManager.instance.Clear(FriendType.Search);

        // An empty result shows "not found" only when a nickname was searched; an empty search
        // without a nickname stays silent.
        if (resultPacket.friend_lists.Count == 0)
        {
            if (string.IsNullOrEmpty(sendPacket.look_for_nick) == false)
            {
                AlarmManager.instance.AlarmClientMessage(ErrorCodes.ERROR_FRIEND_NOT_FOUND);
            }
        }
        else
        {
            // Each returned lord is wrapped as a Search-type FriendInfo and stored under the
            // Search list.
            foreach (LordFriend friend in resultPacket.friend_lists)
            {
                FriendInfo friendInfo = new FriendInfo(friend, FriendType.Search);
                FriendManager.instance.AddFriend(FriendType.Search, friendInfo);
            }
        }

        EventGenerator.instance.UpdateFriend(FriendEventType.UpdateSearchList);
    }

    /// <summary>
    /// Looks up another lord through the same search request but uses at most the first result.
    /// </summary>
    private void OnSearchOtherLord(string postString, string responseString)
    {
        PacketLockManager.instance.waitingServerTime = 3.0f;

        Packet_REQ_SEARCH_FRIEND sendPacket = UtilFunc.JsonDeserialize<Packet_REQ_SEARCH_FRIEND>(postString);

        Result_REQ_SEARCH_FRIEND resultPacket = ParseRecievePacket<Result_REQ_SEARCH_FRIEND>(sendPacket, responseString);
        if (resultPacket.ERROR != ErrorCodes.NONE)
        {
            // do not retry
            AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
            return;
        }

        FriendManager.instance.Clear( FriendType.Search );

        // Stays -1 when the result list is empty, so listeners receive -1 meaning no lord was
        // found.
        long userId = -1L;

        // The loop stores the first entry and breaks at once; any further entries are ignored.
        foreach (LordFriend friend in resultPacket.friend_lists)
        {
            FriendInfo friendInfo = new FriendInfo( friend, FriendType.Search );
            FriendManager.instance.AddFriend( FriendType.Search, friendInfo );

            userId = friendInfo.userId;
            break;
        }

        EventGenerator.instance.UpdateFriend( FriendEventType.SearchOtherLord, userId );
    }
	
	/// <summary>
	/// Handles the reply to a friend request, sent either from the friend request popup or from the
	/// dungeon result window.
	/// </summary>
	private void OnReqAddFriend(string postString, string responseString)
	{
		Packet_REQ_ADD_FRIEND sendPacket = UtilFunc.JsonDeserialize<Packet_REQ_ADD_FRIEND>(postString);
		Result_REQ_ADD_FRIEND resultPacket = ParseRecievePacket<Result_REQ_ADD_FRIEND>(sendPacket, responseString);

        // The pending name is read before it is cleared so every branch below can still use it in
        // messages.
        string askBeFriendName = FriendManager.instance.askBeFriendName;
        bool isRecommendedUserInDungeon = GUIManager.instance.IsOpen(WindowType.DungeonResult); // 던전 결과 창에서 추천 유저에 친구요청을 보낸 경우

        // Cleared before any branch runs, so the pending name is dropped on success and on every
        // error.
        FriendManager.instance.askBeFriendName = null;

        if( resultPacket.ERROR != ErrorCodes.NONE )
		{
			// A request that was already sent is treated the same as a fresh success.
			if(resultPacket.ERROR == ErrorCodes.ERROR_FRIEND_ALREADY_ADD_REQ)
            {
				ProcessSuccessReqAddFriend( sendPacket.req_lord_idx, askBeFriendName, isRecommendedUserInDungeon );
			}
            else if(resultPacket.ERROR == ErrorCodes.ERROR_FRIEND_ALREADY_HAS)
            {
				// Inside the dungeon result window only the confirmation event is raised and no
				// alarm is shown.
				if(isRecommendedUserInDungeon)
                {
					EventGenerator.instance.UpdateFriend(FriendEventType.ConfirmAskRecommendUser, -1);
				}
                else
                {
                    // Outside the dungeon result, the popup is closed, the server message is shown
                    // with the name, and the friend list is requested again to resync.
                    if( GUIManager.instance.IsOpen( WindowType.FriendRequestPopup ) )
                    {
                        GUIManager.instance.CloseWindow( WindowType.FriendRequestPopup );                        
                    }

                    AlarmManager.instance.AlarmServerMessageWithParams( resultPacket.CMD, resultPacket, null, false, askBeFriendName );

                    SendGetFriendList();
                }
			}
            else
            {
                // For other errors in the dungeon result window a callback is attached, so the
                // confirmation event fires once the message box is answered.
                if( isRecommendedUserInDungeon )
                {
                    AlarmManager.instance.AlarmServerMessageWithParams( resultPacket.CMD, resultPacket, OnMessageResultFailReqAddFriendOnDungeonResult, false, askBeFriendName );
                }
                else
                {
                    AlarmManager.instance.AlarmServerMessageWithParams( resultPacket.CMD, resultPacket, null, false, askBeFriendName );
                }
			}
			return;
		}

		ProcessSuccessReqAddFriend( sendPacket.req_lord_idx, askBeFriendName, isRecommendedUserInDungeon );
	}
	
	/// <summary>
	/// Shared by the success path and the already-requested error; records the user as asked so the
	/// request is tracked locally.
	/// </summary>
	private void ProcessSuccessReqAddFriend( long userID, string userName, bool isRecommendedUserInDungeon )
	{
		FriendManager.instance.AddAskBeFriendshipUser(userID);

		if(isRecommendedUserInDungeon)
        {
			EventGenerator.instance.UpdateFriend(FriendEventType.ConfirmAskRecommendUser, -1);
        }
        else
        {
            // The completion message is shown only when the request popup was open; the
            // RequestBeFriend event is raised either way.
            if( GUIManager.instance.IsOpen( WindowType.FriendRequestPopup ) )
            {
                GUIManager.instance.CloseWindow( WindowType.FriendRequestPopup );
				// The client string is a format string whose first placeholder receives the
				// requested user's name.
				string message = string.Format( StringTableManager.GetString( ClientMessage.FriendRequestComplete ), userName );
				AlarmManager.instance.AlarmClientMessage( message );
			}

            EventGenerator.instance.UpdateFriend(FriendEventType.RequestBeFriend, userID);
        }		
	}

	/// <summary>
	/// Message box callback for a failed request from the dungeon result window; it raises the same
	/// confirmation event as success.
	/// </summary>
	void OnMessageResultFailReqAddFriendOnDungeonResult(MessageBoxResult result)
	{
		EventGenerator.instance.UpdateFriend(FriendEventType.ConfirmAskRecommendUser, -1);
	}
	
	/// <summary>
	/// Handles accepting or refusing a pending friend request, chosen by the accept flag in the
	/// request.
	/// </summary>
	private void OnAcceptFriend(string postString, string responseString)
	{
		Packet_ACCEPT_FRIEND sendPacket = UtilFunc.JsonDeserialize<Packet_ACCEPT_FRIEND>(postString);
		Result_ACCEPT_FRIEND resultPacket = ParseRecievePacket<Result_ACCEPT_FRIEND>(sendPacket, responseString);

		if( resultPacket.ERROR != ErrorCodes.NONE )
		{
            // On error the pending request entry is looked up only to put its nickname into the
            // message.
            FriendInfo friendInfo = FriendManager.instance.GetFriend(FriendType.MakeFriend, sendPacket.friend_idx);
            AlarmManager.instance.AlarmServerMessageWithParams( resultPacket.CMD, resultPacket, null, false, friendInfo.nickName );

			// When the friend cap is reached or the requester is gone, the pending request is
			// dropped locally and the list is refreshed as refused.
			if(resultPacket.ERROR == ErrorCodes.ERROR_FRIEND_OVER_COUNT_FRIEND ||
			   resultPacket.ERROR == ErrorCodes.ERROR_FRIEND_NOT_FOUND)
			{
				FriendManager.instance.RemoveFriend( FriendType.MakeFriend, sendPacket.friend_idx );
                EventGenerator.instance.UpdateFriend(FriendEventType.RefuseFriend, -1);
			}
			
			return;
		}

		if(sendPacket.accept)
		{
			// 친구신청 한 사람이 auto accept 에 체크 해둔 경우 받은 경우 바로 들어옴
			FriendInfo friendInfo = new FriendInfo(resultPacket.friend_data, FriendType.Game);
			// The new friend is added to the game friend list and marked as new, and the menu
			// badge for new friends is turned on.
			FriendManager.instance.AddFriend(FriendType.Game, friendInfo);
			FriendManager.instance.AddNewFriend(friendInfo.userId);
			EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.FriendNewGet, true);

			// The accepted user is removed from both the pending-request list and the dungeon
			// recommended mercenary list.
			FriendManager.instance.RemoveFriend(FriendType.MakeFriend, sendPacket.friend_idx);
			FriendManager.instance.RemoveFriend(FriendType.DungeonRecommendMercenary, sendPacket.friend_idx);

            GameStatistics.instance.FriendCount();

            EventGenerator.instance.UpdateFriend(FriendEventType.AcceptFriend, -1);

			(new IXMERO.Tracking.FriendEvent("accept_friend_request", "friends")).Send();
		}
		else
		{
			// A refusal only removes the pending request and refreshes the list.
			FriendManager.instance.RemoveFriend(FriendType.MakeFriend, sendPacket.friend_idx);
			EventGenerator.instance.UpdateFriend(FriendEventType.RefuseFriend, -1);
		}
	}
	
	/// <summary>
	/// Removes a friend after the server confirms removal.
	/// </summary>
	private void OnRemoveFriend(string postString, string responseString)
	{
		Packet_REQ_REMOVE_FRIEND sendPacket = UtilFunc.JsonDeserialize<Packet_REQ_REMOVE_FRIEND>(postString);
		Result_REQ_REMOVE_FRIEND resultPacket = ParseRecievePacket<Result_REQ_REMOVE_FRIEND>(sendPacket, responseString);

		// Already removed on the server counts as success, so the local list and cache are still
		// cleaned up.
		if(resultPacket.ERROR != ErrorCodes.NONE && resultPacket.ERROR != ErrorCodes.ERROR_FRIEND_ALREADY_REMOVED)
		{
			AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			return;
		}

		// Returns early when the friend is not in the local game list, so no cache delete or
		// statistics happen.
		FriendInfo frirendInfo = FriendManager.instance.RemoveFriend(FriendType.Game, sendPacket.req_lord_idx);
        if (frirendInfo == null)
            return;

		// The friend's cached list entry is stored under a per-user tag and is deleted through
		// ES2.
		string cacheTag = FriendManager.instance.GetFriendListCacheTag(frirendInfo.userId);
		ES2.Delete(cacheTag);

        // Removal statistics use the friend's level, and the friend count is logged after the
        // removal.
        GameStatistics.instance.RemoveFriend(frirendInfo.lordLevel);
        GameStatistics.instance.FriendCount();

        EventGenerator.instance.UpdateFriend(FriendEventType.RemoveFriend, -1);
	}
	
	/// <summary>
	/// Sends friendship points to one friend; only the first entry of the recipient list is used.
	/// </summary>
	private void OnSendMail(string postString, string responseString)
	{
		Packet_SEND_MAIL sendPacket = UtilFunc.JsonDeserialize<Packet_SEND_MAIL>(postString);
		Result_SEND_MAIL resultPacket = ParseRecievePacket<Result_SEND_MAIL>(sendPacket, responseString);

		if( resultPacket.ERROR != ErrorCodes.NONE )
		{
			// Empty unless the error is already sent; in that case it carries the friend's
			// nickname for the message.
			string param = string.Empty;
			if(resultPacket.ERROR == ErrorCodes.ERROR_MAIL_ALREADY_SEND)
			{
                // 받은 우정 포인트가 초과되었습니다. {0}
                FriendInfo friendInfo = FriendManager.instance.GetFriend(FriendType.Game, sendPacket.recv_friend_list[0]);
				// Even on this error the friend is marked as sent, so the UI stops offering to
				// send again.
				friendInfo.isSendFriendshipPoint = true;
				param = friendInfo.nickName;
			}
	
			AlarmManager.instance.AlarmServerMessageWithParams( resultPacket.CMD, resultPacket, null, false, param );
			return;
		}

        // A daily achievement reached by this send is queued and shown at once.
        if (resultPacket.daily_achieve)
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));
            SystemNotificationManager.instance.Notify();
        }

		// On success the first recipient is marked as sent and its user id goes to the event.
		FriendInfo info = FriendManager.instance.GetFriend(FriendType.Game, sendPacket.recv_friend_list[0]);
		info.isSendFriendshipPoint = true;
        EventGenerator.instance.UpdateFriend(FriendEventType.SendFriendshipPoint, info.userId);
	}
	
	/// <summary>
	/// Sends friendship points to a list of friends and marks the whole game friend list as sent on
	/// success.
	/// </summary>
	private void OnSendMailAll(string postString, string responseString)
	{
		Packet_SEND_MAIL sendPacket = UtilFunc.JsonDeserialize<Packet_SEND_MAIL>(postString);
		Result_SEND_MAIL resultPacket = ParseRecievePacket<Result_SEND_MAIL>(sendPacket, responseString);

		if( resultPacket.ERROR != ErrorCodes.NONE )
		{
			// 받은 우정 포인트가 초과되었습니다. {0}
			FriendInfo friendInfo = FriendManager.instance.GetFriend(FriendType.Game, sendPacket.recv_friend_list[0]);
			// The first recipient's nickname fills the server error message.
			AlarmManager.instance.AlarmServerMessageWithParams( resultPacket.CMD, resultPacket, null, false, friendInfo.nickName );
			return;
		}

        if (resultPacket.daily_achieve)
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));
            SystemNotificationManager.instance.Notify();
        }

		// Every friend in the game list is flagged, not only the ids in the request.
		List<FriendInfo> friendList = FriendManager.instance.GetFriendList( FriendType.Game );
		foreach(FriendInfo friendInfo in friendList)
        {
			friendInfo.isSendFriendshipPoint = true;
		}

		// The count shown is the number of ids in the request; for example, 12 recipients formats
		// the message with 12.
		string message = string.Format( StringTableManager.GetString( ClientMessage.FriendSentFriendPointAll), sendPacket.recv_friend_list.Count );
		AlarmManager.instance.AlarmClientMessage( message );

        EventGenerator.instance.UpdateFriend(FriendEventType.SendFriendshipPointAll);
	}
	
	/// <summary>
	/// Handles a visit request; the reserved visit mode in GUIManager chooses between guild
	/// handling and loading the visited user.
	/// </summary>
	private void OnVisitFriend(string postString, string responseString)
	{
		Packet_VISIT_FRIEND sendPacket = UtilFunc.JsonDeserialize<Packet_VISIT_FRIEND>(postString);
		Result_VISIT_FRIEND resultPacket = ParseRecievePacket<Result_VISIT_FRIEND>(sendPacket, responseString);

		if (resultPacket.ERROR != ErrorCodes.NONE)
		{
		    // On error the reserved mode is reset and the pushed guild window type is popped so
		    // the UI returns to its previous state.
		    GUIManager.instance.visitReserveMode = VisitMode.None;
            GuildSystemManager.instance.PopWindowType();
            AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			return;
		}

        // Unless the visit is for a guild member, the reply is stored as guild visit info and the
        // user's guild info is requested next.
        if (GUIManager.instance.visitReserveMode != VisitMode.VisitGuildMember)
        {
            GuildSystemManager.instance.SetGuildVisitInfo(resultPacket, null, sendPacket.req_lord_idx);
            instance.SendRequestUnknownUserGuildInfo(sendPacket.req_lord_idx, 0);
        }
        else
        {
            // For guild member visits the full data set is loaded, and the reserved mode is
            // cleared afterwards.
            ProcessVisitUser(
                GUIManager.instance.visitReserveMode, 
                sendPacket.req_lord_idx,
                resultPacket.f_lord_info, 
                resultPacket.creatures, 
                resultPacket.equipments,
                resultPacket.attack_teams,
                resultPacket.lord_mastery,
                resultPacket.costumes,
                resultPacket.all_costumes,
                resultPacket.soulgears,
                resultPacket.all_soulgears
                );
            GUIManager.instance.visitReserveMode = VisitMode.None;
        }		
	}
	
	/// <summary>
	/// Rebuilds the visited user's lord, creatures, equipment, teams, costumes and soul gears in
	/// the visit caches, then equips everything.
	/// </summary>
	private void ProcessVisitUser(VisitMode visitMode, long userId, LordInfo lordInfo,
		List<CreatureInfo> creatures, List<EquipmentInfo_forFriend> equipments,
		string[] attack_teams, List<MasteryInfo> masteryInfos, List<CostumeInfo_forFriend> costumes,
        List<CostumeInfo_forFriend> retentionCostumes, 
        List<SoulGearInfo> soulGears, List<SoulGearInfo> retentionSoulGears)
	{
		// With no visit mode nothing is cleared or loaded.
		if (visitMode == VisitMode.None)
		{
			return;
		}
		
		// Visit caches for this user are cleared before refilling so data from an earlier visit
		// does not remain.
		LordUserManager.instance.ClearVisitCache( userId );
		InventoryCreatureManager.instance.ClearVisitCache( userId );
		InventoryEquipmentManager.instance.ClearVisitCache( userId );
        InventoryCostumeManager.instance.ClearVisitCache(userId);
        PVPManager.instance.visiteePVPTeam.ClearVisitCache(userId);
		
		AttackTeamManager.instance.ClearVisitCache(userId);
		
		GUIManager.instance.SetVisitMode(visitMode, userId);
		
		// Dynamic potential updates are turned off while visit data is loaded.
		InventoryCreatureManager.instance.updateDynamicPotentialData = false;

        // One counter gives every loaded item a unique negative id, counting down across
        // creatures, equipment, costumes and soul gears; for example, two creatures get -2 and -3,
        // and the first equipment gets -4.
        long visitIdx = -2;

		LordUserManager.instance.UpdateServerData( lordInfo );
		
		// The mastery power is created before active masteries are applied to it.
		LordUserManager.instance.lordData.lordMasteryPower.Create();

		if( masteryInfos != null )
        {
			foreach( MasteryInfo masteryInfo in masteryInfos )
            {
				LordUserManager.instance.lordData.lordMasteryPower.UpdateActiveMastery( masteryInfo );
			}
		}

		if(creatures != null)
		{			
			foreach(CreatureInfo creatureInfo in creatures)
			{
                // The creature's server index is replaced with the next negative visit id before
                // the inventory entry is built.
                creatureInfo.crs_idx = visitIdx--;

                InventoryCreatureData item = new InventoryCreatureData(creatureInfo, LordType.User);
                InventoryCreatureManager.instance.AddOwnedCreature(item);
    		}
        }
			
		if(equipments != null)
		{
			foreach(EquipmentInfo_forFriend item in equipments)
			{
				// The creature code comes as a hex string; invalid codes skip that item.
				int equipCode = DataFunc.ConvertHexU32(item.crs_code);
				if(Global.IsInvalidValue(equipCode))
					continue;

				// The owner is found by creature code, so creatures must be added before
				// equipment; the equipment is then linked to the owner's instance id.
				InventoryCreatureData owner = InventoryCreatureManager.instance.GetItemAsSameCreature(equipCode);

                item.equip_idx = visitIdx--;
                item.crs_idx = owner.instanceId;

                var equipment = new InventoryEquipmentData(item);
                InventoryEquipmentManager.instance.AddItem(equipment);
			}
        }

        // PVP modes fill a single team of 4 slots, using index team * 4 + slot; for example, slot
        // 3 reads entry 3.
        if (visitMode == VisitMode.PVP || visitMode == VisitMode.PVPResult)
        {
            for (int team = 0; team < 1; ++team)
            {
                for (int slot = 0; slot < 4; ++slot)
                {
                    int attackTeamIndex = team * 4 + slot;
                    // The loop stops when the array is shorter than the slots, and invalid codes
                    // leave a slot empty.
                    if (attackTeamIndex >= attack_teams.Length)
                        break;

                    int creatureCode = DataFunc.ConvertHexU32(attack_teams[attackTeamIndex]);
                    if (Global.IsInvalidValue(creatureCode))
                        continue;

                    InventoryCreatureData data = InventoryCreatureManager.instance.GetItemAsSameCreature(creatureCode);
                    PVPManager.instance.visiteePVPTeam.SetMember(team, slot, data.instanceId);
                }
            }
        }
        else
        {
            // 5개 부대
            for (int page = 0; page < 5; ++page)
            {
                // Normal visits fill 5 pages of 5 slots at index page * 5 + slot; for example,
                // page 2, slot 3 reads entry 13.
                for (int slot = 0; slot < 5; ++slot)
                {
                    int attackTeamIndex = page * 5 + slot;
                    if (attackTeamIndex >= attack_teams.Length)
                        break;

                    int creatureCode = DataFunc.ConvertHexU32(attack_teams[attackTeamIndex]);
                    if (Global.IsInvalidValue(creatureCode))
                        continue;

                    InventoryCreatureData data = InventoryCreatureManager.instance.GetItemAsSameCreature(creatureCode);
                    AttackTeamManager.instance.SetMember(page, slot, data.instanceId);
                }
            }
        }

        // Walks the owned costumes list; a costume also found in the worn list is linked to its
        // creature, or to 0 when that creature is not loaded.
        if (retentionCostumes != null)
        {
            for( int i = 0; i < retentionCostumes.Count; ++ i )
            {
                CostumeInfo_forFriend costume = retentionCostumes[i];

                // Costume codes are parsed as decimal with int.Parse, unlike the hex codes used
                // elsewhere.
                int costumeCode = int.Parse( costume.costume_code );

                // Costumes with no table entry are skipped and do not use up a visit id.
                CostumeData costumeData = CostumeDataManager.GetDataWithValue( 0, costumeCode );
                if( costumeData == null )
                    continue;

                InventoryCreatureData owner = InventoryCreatureManager.instance.GetItemAsSameCreature(costumeData.creatureId);

                costume.costume_idx = visitIdx--;

                if (owner == null)
                {
                    if (costumes != null)
                    {
                        for (int j = 0; j < costumes.Count; ++j)
                        {
                            // A match in the worn list sets crs_idx to 0 because no owning
                            // creature was loaded; without a match crs_idx stays as received.
                            if (costumes[j].costume_code.CompareTo(costume.costume_code) == 0)
                            {
                                costume.crs_idx = 0;
                                break;
                            }
                        }
                    }

                    var data = new InventoryCostumeData(costume);
                    InventoryCostumeManager.instance.AddItem(data);
                }
                else
                {
                    if (costumes != null)
                    {
                        for (int j = 0; j < costumes.Count; ++j)
                        {
                            if (costumes[j].costume_code.CompareTo(costume.costume_code) == 0)
                            {
                                // With the owner loaded, a worn costume is linked to the owner's
                                // instance id.
                                costume.crs_idx = owner.instanceId;
                                break;
                            }
                        }
                    }

                    var data = new InventoryCostumeData(costume);
                    InventoryCostumeManager.instance.AddItem(data);
                }
            }
        }

        // Soul gears follow the same pattern: owned entries are added, and those in the worn list
        // are linked to their creature when it is loaded.
        if (retentionSoulGears != null)
        {
            for (int i = 0; i < retentionSoulGears.Count; ++i)
            {
                SoulGearInfo item = retentionSoulGears[i];

                int soulGearCode = DataFunc.ConvertHexU32(item.sg_code);

                // Gears with no table entry are skipped before a visit id is used.
                SoulGearTable table = SoulGearTableManager.GetDataWithValue(0, soulGearCode);
                if (table == null)
                    continue;

                item.sg_idx = visitIdx--;

                if (soulGears != null)
                {
                    for (int j = 0; j < soulGears.Count; ++j)
                    {
                        if (soulGears[j].sg_code.CompareTo(item.sg_code) == 0)
                        {
                            // When the owner is not loaded, crs_idx stays as received.
                            InventoryCreatureData owner = InventoryCreatureManager.instance.GetItemAsSameCreature(table.creatureId);
                            if (owner != null)
                            {
                                item.crs_idx = owner.instanceId;
                            }
                            break;
                        }
                    }
                }

                var data = new InventorySoulGearData(item);
                InventorySoulGearManager.instance.AddItem(data);
            }
        }

        // Runs after all items carry owner ids so equipment can be put on the loaded creatures.
        networkContentHelper.ProcessPutonAllEquipment();

        EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1);
    }

    /// <summary>
    /// Only reports an error for the hired-soldier update; success changes no local state.
    /// </summary>
    public void OnUpdateFriendMercenary( string postString, string responseString )
    {
        Packet_SET_HIRED_SOLDIER sendPacket = UtilFunc.JsonDeserialize<Packet_SET_HIRED_SOLDIER>(postString);
        Result_SET_HIRED_SOLDIER resultPacket = ParseRecievePacket<Result_SET_HIRED_SOLDIER>(sendPacket, responseString);
        if (resultPacket.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket, null);
            return;
        }
    }
	
	/// <summary>
	/// Sets the mercenary; on success the requested creature index becomes the expedition mercenary
	/// id.
	/// </summary>
	public void OnSetHiredSoldier(string postString, string responseString)
	{
		Packet_SET_HIRED_SOLDIER sendPacket = UtilFunc.JsonDeserialize<Packet_SET_HIRED_SOLDIER>(postString);
		Result_SET_HIRED_SOLDIER resultPacket = ParseRecievePacket<Result_SET_HIRED_SOLDIER>(sendPacket, responseString);
		if(resultPacket.ERROR != ErrorCodes.NONE)
        {
			AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			return;
		}
		
		ExpeditionManager.instance.mercenaryID = sendPacket.crs_idx;

        // A daily achievement reached by this change is queued and shown at once.
        if (resultPacket.daily_achieve)
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));
            SystemNotificationManager.instance.Notify();
        }

		EventGenerator.instance.UpdateExpeditionEvent(ExpeditionEvent.SetMercenary, -1);
	}
	
	/// <summary>
	/// Starts an expedition, logs statistics, updates friendship points and records daily mercenary
	/// use.
	/// </summary>
	public void OnStartExpedition(string postString, string responseString)
	{
		Packet_START_EXPEDITION sendPacket = UtilFunc.JsonDeserialize<Packet_START_EXPEDITION>(postString);
		Result_START_EXPEDITION resultPacket= ParseRecievePacket<Result_START_EXPEDITION>(sendPacket, responseString);

		if(resultPacket.ERROR != ErrorCodes.NONE)
        {
			AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			// When the expedition is already started, the local expedition info is fetched again
			// to resync.
			if(resultPacket.ERROR == ErrorCodes.ERROR_EXPEDITION_ALREADY_START)
				Send_GetMyExpeditionInfo();
			return;
		}
		// Counts the valid member ids out of three; for example, the player's creature plus friend
		// 1 gives 2.
		int memberCount = 0;
		if(Global.IsValidValue(resultPacket.expedition.my_crs_idx))
			++memberCount;
		if(Global.IsValidValue(resultPacket.expedition.friend_idx_1))
			++memberCount;
		if(Global.IsValidValue(resultPacket.expedition.friend_idx_2))
			++memberCount;
        GameStatistics.instance.StartExpedition(memberCount, resultPacket.expedition.region_code);

		// The stored expedition info supplies the region for the quest id used in the log.
		ExpeditionInfo info = ExpeditionManager.instance.UpdateExpedition(resultPacket.expedition);

        // The delta is logged before the points are overwritten; for example, 100 held and 70 left
        // logs -30.
        GameStatistics.instance.Friendship("quest", resultPacket.left_fp - LordUserManager.instance.lordUser.friendShipPoint, "complete_quest", IXMERO.Tracking.PrefixUtil.GetQuestId(info.regionID));
	 	LordUserManager.instance.lordUser.friendShipPoint = resultPacket.left_fp;
		EventGenerator.instance.UpdateLordInfo(LordFlag.FriendshipPoint);

		LimitCountInfo limitInfo = null;
		// Each valid friend id gets its own daily limit entry, with its used count incremented
		// once before it is added.
		if(Global.IsValidValue(resultPacket.expedition.friend_idx_1))
		{
			limitInfo = new LimitCountInfo(LimitCountType.ExpeditionMercenary, LimitCountPeriodType.Day, resultPacket.expedition.friend_idx_1);
			limitInfo.usedCount++;
			LimitCountManager.instance.AddLimitCount(limitInfo);
		}
		if(Global.IsValidValue(resultPacket.expedition.friend_idx_2))
		{
			limitInfo = new LimitCountInfo(LimitCountType.ExpeditionMercenary, LimitCountPeriodType.Day, resultPacket.expedition.friend_idx_2);
			limitInfo.usedCount++;
			LimitCountManager.instance.AddLimitCount(limitInfo);
		}

		// The slot from the reply goes with the start event.
		EventGenerator.instance.UpdateExpeditionEvent(ExpeditionEvent.Start, resultPacket.expedition.ex_slot);
	}
	
	/// <summary>
	/// Collects an expedition reward, applies it, removes the expedition and shows any
	/// achievements.
	/// </summary>
	public void OnRewardExpedition(string postString, string responseString)
	{
		Packet_EXPEDITION_RESULT sendPacket = UtilFunc.JsonDeserialize<Packet_EXPEDITION_RESULT>(postString);
		Result_EXPEDITION_RESULT resultPacket= ParseRecievePacket<Result_EXPEDITION_RESULT>(sendPacket, responseString);
		if(resultPacket.ERROR != ErrorCodes.NONE)
        {
			AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			return;
		}
		
		// The expedition is fetched before RemoveExpedition below, since the reward needs its
		// data.
		ExpeditionInfo info = ExpeditionManager.instance.GetExpedition(sendPacket.ex_idx);
		ExpeditionServerReward reward = ExpeditionManager.instance.expeditionServerReward;
        LordUser lordUser = LordUserManager.instance.lordUser;

        int addEventCoinCount = 0; 
        // Event coins count only when the reply has a positive coin code.
        if (resultPacket.event_coin_info != null && resultPacket.event_coin_info.ecoin_code > 0)
        {
            // The gain is the server count minus the local count, never below 0; for example, 7
            // held and 10 received gives 3.
            addEventCoinCount = Math.Max(resultPacket.event_coin_info.ecoin_count - lordUser.eventCoin, 0);
            // When SetEventCoin returns true, the full server count is used as the gain instead of
            // the difference.
            if (lordUser.SetEventCoin(resultPacket.event_coin_info.ecoin_code, resultPacket.event_coin_info.ecoin_count, null, null, null))
                addEventCoinCount = resultPacket.event_coin_info.ecoin_count;
        }

		// The reward object applies jewelry, lord data, the creature and the coin gain for this
		// expedition.
		reward.ProcessReward( info, 
			resultPacket.ex_slot,
			resultPacket.price_jewelry,
			resultPacket.lord_info,
			resultPacket.creature_info,
            addEventCoinCount);
		
		ExpeditionManager.instance.RemoveExpedition(sendPacket.ex_idx);
		EventGenerator.instance.UpdateExpeditionEvent(ExpeditionEvent.Finish, resultPacket.ex_slot);

        // Daily and permanent achievements are queued together and shown by one Notify call only
        // if any were set.
        bool dirty = false;

        if( resultPacket.daily_achieve )
        {
            SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(resultPacket.daily_achieve_code)));
            dirty = true;
        }

        if( resultPacket.permanent_achieve_arr != null )
        {
            foreach (var item in resultPacket.permanent_achieve_arr)
            {
                if (item.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(item.acv_permanent_code)));
                    dirty = true;
                }
            }
        }

        if (dirty)
            SystemNotificationManager.instance.Notify();

		// The creature inventory event carries the rewarded creature's index, so the reply must
		// include creature info.
		EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.ExpeditionReward, resultPacket.creature_info.crs_idx);
	}

	/// <summary>
	/// Saves the lord's status line; a failure event is raised before the alarm so listeners can
	/// undo any pending edit.
	/// </summary>
	public void OnSetLine( string postString, string responseString )
	{
		Packet_SET_LINE sendPacket = UtilFunc.JsonDeserialize<Packet_SET_LINE>(postString);
		Result_SET_LINE resultPacket = ParseRecievePacket<Result_SET_LINE>(sendPacket, responseString);
        if (resultPacket.ERROR != ErrorCodes.NONE)
		{
			EventGenerator.instance.LordEvent( LordEventType.FailToSetMyWord );
			AlarmManager.instance.AlarmServerMessage( resultPacket.CMD, resultPacket, null );
			return;
		}

		// The text stored locally is the line that was sent, not a value from the reply.
		LordUserManager.instance.lordUser.myWord = sendPacket.line;
		EventGenerator.instance.LordEvent( LordEventType.SetMyWord );
	}

    /// <summary>
    /// Login variant: it removes the resend entry for this command and updates mail counts only,
    /// not the mail list.
    /// </summary>
    private void OnGetMailInfoOnLogin(string postString, string responseString)
    {
        Packet_GET_MAIL_INFO sendPacket = UtilFunc.JsonDeserialize<Packet_GET_MAIL_INFO>(postString);
        Result_GET_MAIL_INFO resultPacket = ParseRecievePacket<Result_GET_MAIL_INFO>(sendPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.NONE)
        {
            // do not retry
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket, null);
            return;
        }

        // The resend entry is removed only after a successful reply, so a failed one stays queued.
        instance.RemovePacketResend(sendPacket.CMD);

        ProcessGetMailInfo(sendPacket, resultPacket);
    }

    /// <summary>
    /// Regular variant: updates mail counts and then the mail list.
    /// </summary>
    private void OnGetMailInfo(string postString, string responseString)
    {
        // The 3 second wait is set only outside the title scene.
        if (GameApp.instance.gameSceneType != eGameSceneType.TITLE)
        {
            PacketLockManager.instance.waitingServerTime = 3.0f;
        }

        Packet_GET_MAIL_INFO sendPacket = UtilFunc.JsonDeserialize<Packet_GET_MAIL_INFO>(postString);
        Result_GET_MAIL_INFO resultPacket = ParseRecievePacket<Result_GET_MAIL_INFO>(sendPacket, responseString);

        if (resultPacket.ERROR != ErrorCodes.NONE)
        {
            // do not retry
            AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket, null);
            return;
        }

        ProcessGetMailInfo(sendPacket, resultPacket);
        ProcessGetMailList(sendPacket, resultPacket);
    }

    /// <summary>
    /// Updates each mail box's total count and expiry flag, and turns on a menu badge when a kind's
    /// count grows.
    /// </summary>
    private void ProcessGetMailInfo(Packet_GET_MAIL_INFO sendPacket, Result_GET_MAIL_INFO result)
    {
        // Expiry flags are recalculated only while the mail window is closed, so an open window
        // keeps its current state.
        bool mailWindowOpened = GUIManager.instance.IsOpen(WindowType.Mail);
        foreach (var count in result.mail_count_list)
        {
            MailBox mailBox = MailManager.instance.GetMailBox(count.m_kind);

            if (mailWindowOpened == false)
            {
                DateTime currentTime = DateTime.UtcNow;
                // A box whose expiry time has already passed shows the expired mark.
                if (currentTime.Ticks > count.expire_date.Ticks)
                {
                    mailBox.isShowExpiredMail = true;
                }
                else
                {
                    TimeSpan timeLeft = count.expire_date - currentTime;
                    // Otherwise the mark shows only when less than 24 hours remain; for example,
                    // 10 hours left gives true and 30 hours gives false.
                    if (timeLeft.TotalHours < 24)
                        mailBox.isShowExpiredMail = true;
                    else
                        mailBox.isShowExpiredMail = false;
                }
            }

            // The old count is kept to detect growth; for example, 3 to 5 raises the badge, while
            // 5 to 5 or 5 to 4 does not.
            int oldTotalMailCount = mailBox.totalMailCount;
            mailBox.totalMailCount = count.mail_count;

            if (count.mail_count > oldTotalMailCount)
            {
                // Kinds without a case update the count but raise no badge.
                switch (count.m_kind)
                {
                    case MailKind.Friendpoint:
                        EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewFriendPointGet, true);
                        break;
                    case MailKind.Mail:
                        EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewNormalGet, true);
                        break;
                    case MailKind.Event:
                        EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewEventGet, true);
                        break;
                    case MailKind.Rward:
                        EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewRewardGet, true);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
