/*
 * Builds and sends the client's outgoing requests. Most public methods create one packet object,
 * copy their arguments into its fields, and pass it to _Send along with a destination URL and the
 * handler paired with that request. They return _Send's bool result, and a few act on it first:
 * they clear PacketLockManager.instance.waitingServerTime, or register the packet with
 * AddPacketResend so it can go out again. Numeric table IDs become hex strings before they are
 * placed in code fields. Battle and PVP results are also saved as JSON under Global.tagSave, and
 * the two Fallback methods reload that saved packet and send it again, so each fallback must
 * follow its matching result send.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
    /// <summary>
    /// The request has no fields to fill, so the method only picks the game server URL and the
    /// OnGetPotentialMultiListForRestore handler.
    /// </summary>
    public bool SendGetPotentialMultiListForRestore()
    {
        Packet_GET_GRADEUP_MULTI_CREATURE Loc_packet = new Packet_GET_GRADEUP_MULTI_CREATURE();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetPotentialMultiListForRestore);
    }

    public bool SendSumExpCreature(long creatureInstanceID, List<long> materialCreatureList)
    {
        Packet_SUMEXP_CREATURE Loc_packet = new Packet_SUMEXP_CREATURE();

        Loc_packet.origin_idx = creatureInstanceID;
        // The caller's list is assigned by reference, not copied, so the packet and the caller
        // share the same List object.
        Loc_packet.stuff_idx_list = materialCreatureList;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSumExpCreature);
    }
    public bool SendSaveAttackTeam(int activeTeamIndex, long[] attackTeams)
    {
        Packet_SET_ATTACK_TEAM Loc_packet = new Packet_SET_ATTACK_TEAM();

        // The (short) cast keeps only the low 16 bits, so an index above 32767 would wrap to a
        // negative slot number.
        Loc_packet.active_slot = (short)activeTeamIndex;
        Loc_packet.attack_teams = attackTeams;

        // waitingServerTime is cleared only when _Send accepts the request; on false nothing is
        // changed and false is returned.
        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnSaveAttackTeam))
        {
            PacketLockManager.instance.waitingServerTime = 0;
            return true;
        }

        return false;
    }
    public bool SendGetAttackTeam()
    {
        Packet_GET_ATTACK_TEAM Loc_packet = new Packet_GET_ATTACK_TEAM();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetAttackTeam);
    }
    public bool SendSetAttackTeamName(int index, string name)
    {
        Packet_SET_ATTACK_TEAM_NAME Loc_packet = new Packet_SET_ATTACK_TEAM_NAME();

        Loc_packet.team_pos = (short)index;
        Loc_packet.team_name = name;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSetAttackTeamName);
    }
	/// <summary>
	/// Fills a result packet for the game server and also keeps a local JSON copy so
	/// FallbackSendGameResult can resend it later.
	/// </summary>
	public bool SendGameResult(int dungeonKey, bool isWin, int lordGauge, int dungeonID, int scoreType, int score, int killCount, int abusingScore, string abusingTraceLog)
	{
		Packet_GAME_RESULT Loc_packet = new Packet_GAME_RESULT();

		Loc_packet.dungeon_key = dungeonKey;
		Loc_packet.is_win = isWin;
		Loc_packet.now_lord_gauge = lordGauge;
		// dungeonID is written as lower-case hex, e.g. 255 becomes "ff" and 4096 becomes "1000".
		Loc_packet.clear_stage.dg_code = dungeonID.ToString("x");
		Loc_packet.clear_stage.score_type = scoreType;
		Loc_packet.kill_count = killCount;

		// score, score_bonus and replay_data are set only for a win; a loss leaves them at the
		// packet's defaults, even if a score was passed.
		if (isWin)
		{
			Loc_packet.clear_stage.score = score;
			Loc_packet.score_bonus = abusingScore;
			// The trace log is replaced by null only when abusingScore is 0 or less and the user's
			// replay flag is false; e.g. abusingScore 3 keeps the log, while abusingScore 0 with
			// replay false gives null.
			Loc_packet.replay_data = (abusingScore <= 0 && LordUserManager.instance.lordUser.replay == false) ?  null : abusingTraceLog; 
			// A second check: even when the rule above produced null, a dungeon that
			// StatChangeTraceLogManager marks as one to send replays for still gets the trace log.
			if (Loc_packet.replay_data == null && StatChangeTraceLogManager.instance.IsDungeonToSendReplay)
				Loc_packet.replay_data = abusingTraceLog;
		}

        bool bSendingPacket = _Send(NetworkDefine.urlGameServer, Loc_packet, OnGameResult);

        // The packet is saved whether or not _Send succeeded, and it overwrites anything already
        // under Global.tagSave, including a PVP result saved by SendReqPVPResult.
        ES2.Save(UtilFunc.JsonSerialize(Loc_packet), Global.tagSave);

        return bSendingPacket;
    }

    /// <summary>
    /// Rebuilds the last packet saved under Global.tagSave and sends it again with OnGameResult.
    /// This only works right after SendGameResult, because the JSON is read back as
    /// Packet_GAME_RESULT.
    /// </summary>
    public void FallbackSendGameResult(MessageBoxResult result)
    {
        Packet_GAME_RESULT Loc_packet = UtilFunc.JsonDeserialize<Packet_GAME_RESULT>(ES2.Load<string>(Global.tagSave));
        _Send(NetworkDefine.urlGameServer, Loc_packet, OnGameResult);
    }

    public bool SendUpdateStaminaTime()
    {
        Packet_UPDATE_STAMINA_TIME Loc_packet = new Packet_UPDATE_STAMINA_TIME();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnUpdateStamina);
    }

    public bool SendStartGame(int dungeonID, bool req_recommend_friend)
    {
        Packet_START_GAME Loc_packet = new Packet_START_GAME();
        Loc_packet.req_recommend_friend = req_recommend_friend;
        // Upper-case hex here, e.g. 255 becomes "FF".
        Loc_packet.dg_code = dungeonID.ToString("X");

		bool Loc_sendingPacket = _Send(NetworkDefine.urlGameServer, Loc_packet, OnStartGame);

        // The packet is registered with AddPacketResend only when the send went out and
        // RepeatPlayManager reports a repeat run; a single play is not registered.
        if (Loc_sendingPacket && RepeatPlayManager.instance.isRepeating)
            AddPacketResend(Loc_packet.CMD, Loc_packet, OnStartGame);

        return Loc_sendingPacket;
    }
    public bool SendStartGame2nd(string dg_code, int dungeon_key, long friend_idx, int teamCombatPower)
    {
        Packet_START_GAME_2ND Loc_packet = new Packet_START_GAME_2ND();
        Loc_packet.dg_code = dg_code;
        Loc_packet.dg_key = dungeon_key;
        Loc_packet.friend_idx = friend_idx;
        Loc_packet.combat_force = teamCombatPower;
        // The team list is taken from AttackTeamManager when this call runs, so it reflects
        // whichever team is current at that moment.
        Loc_packet.attack_team = AttackTeamManager.instance.GetCurrentTeamInstanceIdList();

        bool Loc_sendingPacket = _Send(NetworkDefine.urlGameServer, Loc_packet, OnStartGame2nd);

        if (Loc_sendingPacket && RepeatPlayManager.instance.isRepeating)
            AddPacketResend(Loc_packet.CMD, Loc_packet, OnStartGame2nd);

        return Loc_sendingPacket;
    }
    public bool SendGetClearStage()
    {
        Packet_GET_CLEAR_STAGE Loc_packet = new Packet_GET_CLEAR_STAGE();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetDungeonClear);
    }
    public bool SendGetMyEquipmentInfo(List<long> optainEquipments)
    {
        Packet_GET_MY_EQUIPMENT_INFO Loc_packet = new Packet_GET_MY_EQUIPMENT_INFO();
        // The list is assigned by reference, so the packet shares the caller's List object.
        Loc_packet.equip_idx_list = optainEquipments;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetMyEquipmentInfo);
    }
    public bool SendGradeUpEquipment(long base_idx, bool useEventCoin)
    {
        Packet_GRADEUP_EQUIPMENT Loc_packet = new Packet_GRADEUP_EQUIPMENT();
        Loc_packet.base_idx = base_idx;
        // stuff_idx is always fixed at -1L, so only the base equipment and the event-coin flag
        // vary between calls.
        Loc_packet.stuff_idx = -1L;
        Loc_packet.use_event_coin = useEventCoin;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGradeUpEquipment);
    }
    public bool SendSmeltEquipment(long base_idx)
    {
        Packet_SMELT_EQUIPMENT Loc_packet = new Packet_SMELT_EQUIPMENT();
        Loc_packet.base_idx = base_idx;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSmeltEquipment);
    }

    public bool SendSmeltMaterialCompose(int baseItemID, SmeltMaterialComposeType type, int excuteCount)
    {
        Packet_METAL_PROCCESS Loc_packet = new Packet_METAL_PROCCESS();
        // Every type other than SmeltMaterialMix sets is_decomposition to true, not just one
        // specific decomposition value.
        Loc_packet.is_decomposition = type == SmeltMaterialComposeType.SmeltMaterialMix ? false : true;
        // baseItemID is sent as upper-case hex, e.g. 26 becomes "1A".
        Loc_packet.metal_code = baseItemID.ToString("X");
        Loc_packet.count = excuteCount;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSmeltMaterialCompose);
    }

	public bool SendOptionChangeEquipment(long base_idx, int[] option_lock)
	{
		Packet_EQUIPMENT_OPTION_CHANGE Loc_packet = new Packet_EQUIPMENT_OPTION_CHANGE();
		Loc_packet.base_idx = base_idx;
		// lock_list records positions, not values. Each index whose option_lock entry passes
		// Global.IsValidValue is added, so if only the entries at 0 and 2 pass, lock_list is [0,
		// 2].
		Loc_packet.lock_list = new List<short>();
		
		// The counter is a short so each index can be added to the List<short> without a cast.
		for(short i = 0; i < option_lock.Length; i++)
		{
			if(Global.IsValidValue(option_lock[i]))
				Loc_packet.lock_list.Add(i);
		}

		return _Send(NetworkDefine.urlGameServer, Loc_packet, OnOptionChangeEquipment);
	}
    public bool SendDisAssemblyEquipment(List<long> equips)
    {
        Packet_EQUIPMENT_DISASSEMBLE Loc_packet = new Packet_EQUIPMENT_DISASSEMBLE();
        // The caller's list is stored by reference.
        Loc_packet.equip_list = equips;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnDisAssemblyEquipment);
    }

    public bool SendEquipmentDivert(long instanceID, int destEquipTableID, string divertItemCode = "-1")
    {
        Packet_EQUIPMENT_DIVERT Loc_packet = new Packet_EQUIPMENT_DIVERT();
        Loc_packet.base_idx = instanceID;
        // The destination table ID goes out as upper-case hex, and divertItemCode is sent
        // unchanged; when the argument is left out, "-1" is sent.
        Loc_packet.divert_equip_code = destEquipTableID.ToString("X");
        Loc_packet.use_item_code = divertItemCode;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnEquipmentDivert);
    }
    public bool SendSetEquipment(long crs_idx, long equip_idx, bool useJewelry, string shopCode = "")
    {
        Packet_SET_EQUIPMENT Loc_packet = new Packet_SET_EQUIPMENT();
        Loc_packet.crs_idx = crs_idx;
        Loc_packet.equip_idx = equip_idx;
        // useJewelry and shopCode are copied as given; when shopCode is omitted, its default is
        // sent.
        Loc_packet.use_jewelry = useJewelry;
        Loc_packet.shop_code = shopCode;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSetEquipment);
    }
    public bool SendTranscendEquipmentByEquipment(long equip_base_idx, long equip_material_idx)
    {
        Packet_TRANSCEND_EQUIPMENT Loc_packet = new Packet_TRANSCEND_EQUIPMENT();
        Loc_packet.base_idx = equip_base_idx;
        Loc_packet.stuff_idx = equip_material_idx;
        // Each transcend variant fills one of stuff_idx and item_code from its argument and fixes
        // the other, with material_type telling which one is filled.
        Loc_packet.material_type = (byte)TranscendEquipMaterialType.Equip;
        Loc_packet.item_code = "-1";

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnTranscendEquipmentByEquipment);
    }

    public bool SendTranscendEquipmentByItem(long equip_base_idx, int item_id)
    {
        Packet_TRANSCEND_EQUIPMENT Loc_packet = new Packet_TRANSCEND_EQUIPMENT();
        Loc_packet.base_idx = equip_base_idx;
        Loc_packet.stuff_idx = -1L;
        Loc_packet.material_type = (byte)TranscendEquipMaterialType.Item;
        // The item ID becomes upper-case hex, while stuff_idx is fixed at -1L.
        Loc_packet.item_code = item_id.ToString("X");

        // This variant uses the same OnTranscendEquipmentByEquipment handler as the
        // equipment-material variant.
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnTranscendEquipmentByEquipment);
    }

    // Creature 관련
    public bool SendSetCostume(long creatureInstanceID, long costumeInstanceID)
    {
        Packet_SET_COSTUME Loc_packet = new Packet_SET_COSTUME();
        Loc_packet.costume_idx = costumeInstanceID;
        Loc_packet.crs_idx = creatureInstanceID;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSetCostume);
    }
    
    public bool SendSoulGearMake(int soulGearTableID, long itemInstanceID)
    {
        Packet_SOULGEAR_MAKE Loc_packet = new Packet_SOULGEAR_MAKE();
        // The soul gear table ID goes out as upper-case hex, next to the raw item instance ID.
        Loc_packet.sg_code = soulGearTableID.ToString("X");
        Loc_packet.item_idx = itemInstanceID;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSoulGearMake);
    }
    
    public bool SendSetSoulGear(long creatureInstanceID, long soulGearInstanceID)
    {
        Packet_SOULGEAR_SET Loc_packet = new Packet_SOULGEAR_SET();
        Loc_packet.sg_idx = soulGearInstanceID;
        Loc_packet.crs_idx = creatureInstanceID;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSetSoulGear);
    }
    
    public bool SendSoulGearEnchant(long base_idx, long itemInstanceID)
    {
        Packet_SOULGEAR_ENCHANT Loc_packet = new Packet_SOULGEAR_ENCHANT();
        // base_idx is sent as the soul gear instance being enchanted.
        Loc_packet.sg_idx = base_idx;
        Loc_packet.item_idx = itemInstanceID;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSoulGearEnchant);
    }

    public bool SendCheckNickName(string nick_name)
    {
        Packet_CHECK_NICK_NAME Loc_packet = new Packet_CHECK_NICK_NAME();
        Loc_packet.nick_name = nick_name;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnCheckNickName);
    }
    public bool SendSkillLevelupCreature(int geneID, int skillTableID)
    {
        Packet_SKILL_LEVELUP_CREATURE Loc_packet = new Packet_SKILL_LEVELUP_CREATURE();
        // Both table IDs are sent as upper-case hex strings.
        Loc_packet.gene_code = geneID.ToString("X");
        Loc_packet.skill_code = skillTableID.ToString("X");
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSkillLevelupCreature);
    }
    public bool SendRebirthCreature(long crs_idx)
    {
        Packet_REBIRTH_CREATURE Loc_packet = new Packet_REBIRTH_CREATURE();
        Loc_packet.crs_idx = crs_idx;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnRebirthCreature);
    }

    public bool SendTakeCreature(string crs_code)
    {
        Packet_TAKE_CREATURE Loc_packet = new Packet_TAKE_CREATURE();
        // crs_code is passed through as given, with no hex conversion.
        Loc_packet.crs_code = crs_code;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnTakeCreature);
    }

    // 스토리 관련 
    public bool SendReadSubStory(int ss_code)
    {
        Packet_READ_SUB_STORY Loc_packet = new Packet_READ_SUB_STORY();
        // ss_code is sent as a plain int, not converted to a hex string.
        Loc_packet.ss_code = ss_code;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnReadSubStory);
    }

    public bool SendRecvRewardSubStory(int ss_code)
    {
        Packet_RECV_REWARD_SUB_STORY Loc_packet = new Packet_RECV_REWARD_SUB_STORY();
        Loc_packet.ss_code = ss_code;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnRecvRewardSubStory);
    }

    public bool SendGetMyReadSubStoryInfo()
    {
        Packet_GET_MY_READ_SUB_STORY_INFO Loc_packet = new Packet_GET_MY_READ_SUB_STORY_INFO();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetMyReadSubStory);
    }

    // 이벤트 관련
    public bool SendGetOnTimeEventTable()
    {
        Packet_GET_EVENT_TABLE Loc_packet = new Packet_GET_EVENT_TABLE();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetOnTimeEventTable);
    }

    public bool SendGetEventReward()
    {
        Packet_GET_EVENT_REWARD Loc_packet = new Packet_GET_EVENT_REWARD();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetEventReward);
    }

    // Friend 관련
    public bool SendGetFriendList()
    {
        Packet_GET_FRIEND_LIST Loc_packet = new Packet_GET_FRIEND_LIST();

        // waitingServerTime is cleared after a successful send unless the current scene is
        // StartScene, where it is left unchanged.
        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnGetFriendList))
        {
			if (GameApp.instance.gameSceneType != GameSceneType.StartScene)
			{
            	PacketLockManager.instance.waitingServerTime = 0;
			}
            return true;
        }

        return false;
    }
    public bool SendGetFriendReqList()
    {
        Packet_GET_FRIEND_REQ_LIST Loc_packet = new Packet_GET_FRIEND_REQ_LIST();

        // This request is sent on its own; the friend list itself comes from SendGetFriendList.
        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnGetFriendReqList))
        {
            PacketLockManager.instance.waitingServerTime = 0;
            return true;
        }
        return false;
    }

    // Mail 관련
    public bool SendGetMailInfoOnLogin()
    {
        Packet_GET_MAIL_INFO Loc_packet = new Packet_GET_MAIL_INFO();

        // Sends the same packet type as SendGetMailInfo but with its own handler. Every successful
        // send is registered with AddPacketResend, and waitingServerTime is not touched.
        bool Loc_sendingSucceed = _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetMailInfoOnLogin);

        if (Loc_sendingSucceed)
            AddPacketResend(Loc_packet.CMD, Loc_packet, OnGetMailInfoOnLogin);

        return Loc_sendingSucceed;
    }

    public bool SendGetMailInfo()
    {
        Packet_GET_MAIL_INFO Loc_packet = new Packet_GET_MAIL_INFO();
        
        // Like SendGetFriendList, this clears waitingServerTime after a successful send only
        // outside StartScene.
        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnGetMailInfo))
        {
			if (GameApp.instance.gameSceneType != GameSceneType.StartScene)
			{
            	PacketLockManager.instance.waitingServerTime = 0;
			}
            return true;
        }
        return false;
    }

    public bool SendGetMailList(MailKind mailKind, long mailID, int count_of_list)
    {
        Packet_GET_MAIL_LIST Loc_packet = new Packet_GET_MAIL_LIST();
        // mailID and count_of_list are copied as given, with no range check here.
        Loc_packet.m_kind = mailKind;
        Loc_packet.mail_idx = mailID;
        Loc_packet.count_of_list = count_of_list;

        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnGetMailList))
        {
            PacketLockManager.instance.waitingServerTime = 0;
            return true;
        }
        return false;
    }
    public bool SendSearchFriend(string nickName = "")
    {
        Packet_REQ_SEARCH_FRIEND Loc_packet = new Packet_REQ_SEARCH_FRIEND();
        // Same packet type as SendSearchOtherLord; only the handler differs, so the response is
        // routed to friend search.
        Loc_packet.look_for_nick = nickName;
        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnSearchFriend))
        {
            PacketLockManager.instance.waitingServerTime = 0;
            return true;
        }
        return false;
    }

    public bool SendSearchOtherLord(string nickName = "")
    {
        Packet_REQ_SEARCH_FRIEND Loc_packet = new Packet_REQ_SEARCH_FRIEND();
        Loc_packet.look_for_nick = nickName;

        // Same packet as SendSearchFriend, routed to OnSearchOtherLord instead.
        if (_Send(NetworkDefine.urlGameServer, Loc_packet, OnSearchOtherLord))
        {
            PacketLockManager.instance.waitingServerTime = 0;
            return true;
        }
        return false;
    }

    public bool SendReqAddFriend(long userID)
    {
        Packet_REQ_ADD_FRIEND Loc_packet = new Packet_REQ_ADD_FRIEND();
        Loc_packet.req_lord_idx = userID;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnReqAddFriend);
    }

    public bool SendAcceptFriend(long listIdx, long reqIndx, bool accept)
    {
        Packet_ACCEPT_FRIEND Loc_packet = new Packet_ACCEPT_FRIEND();
        Loc_packet.list_idx = listIdx;
        Loc_packet.friend_idx = reqIndx;
        Loc_packet.accept = accept;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnAcceptFriend);
    }
    public bool SendRemoveFriend(long listIdx, long reqIndx)
    {
        Packet_REQ_REMOVE_FRIEND Loc_packet = new Packet_REQ_REMOVE_FRIEND();
        Loc_packet.req_list_idx = listIdx;
        Loc_packet.req_lord_idx = reqIndx;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnRemoveFriend);
    }

    public bool SendPointToFriend(List<long> userIDList)
    {
        Packet_SEND_MAIL Loc_packet = new Packet_SEND_MAIL();
        // Sends GoldMineral to the listed friends. SendPointToAllFriend builds an identical
        // packet, and only the handler differs.
        Loc_packet.recv_friend_list = userIDList;
        Loc_packet.item_type = (byte)RewardIconType.RewardType_GoldMineral;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSendMail);
    }

    public bool SendPointToAllFriend(List<long> userIDList)
    {
        Packet_SEND_MAIL Loc_packet = new Packet_SEND_MAIL();
        Loc_packet.recv_friend_list = userIDList;
        Loc_packet.item_type = (byte)RewardIconType.RewardType_GoldMineral;

        // The packet matches SendPointToFriend; choosing OnSendMailAll is what sets this path
        // apart.
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSendMailAll);
    }

    public bool SendVisitFriend(long reqIndx)
    {
        Packet_VISIT_FRIEND Loc_packet = new Packet_VISIT_FRIEND();
        Loc_packet.req_lord_idx = reqIndx;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnVisitFriend);
    }
    public bool SendUpdateFriendMercenary()
    {
        // No crs_idx is set, so the packet carries whatever default Packet_SET_HIRED_SOLDIER gives
        // that field; SendSetHiredSoldier is the variant that fills it.
        Packet_SET_HIRED_SOLDIER Loc_packet = new Packet_SET_HIRED_SOLDIER();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnUpdateFriendMercenary);
    }
    public bool SendSetHiredSoldier(long crs_idx)
    {
        Packet_SET_HIRED_SOLDIER Loc_packet = new Packet_SET_HIRED_SOLDIER();
        Loc_packet.crs_idx = crs_idx;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSetHiredSoldier);
    }

    // Expedition 관련
    public bool Send_GetMyExpeditionInfo()
    {
        Packet_GET_MY_EXPEDITION_INFO Loc_packet = new Packet_GET_MY_EXPEDITION_INFO();

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetMyExpeditionInfo);
    }
    public bool SendStartExpedition(byte index, int regionCode, long myMercenaryID, long[] friendIDs, string[] friendMercenaryCode)
    {
        Packet_START_EXPEDITION Loc_packet = new Packet_START_EXPEDITION();

        Loc_packet.slot_pos = index;
        // regionCode becomes upper-case hex; both friend arrays are stored by reference as given.
        Loc_packet.region_code = regionCode.ToString("X");
        Loc_packet.my_crs_idx = myMercenaryID;
        Loc_packet.friend_idx = friendIDs;
        Loc_packet.friend_code = friendMercenaryCode;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnStartExpedition);
    }

    public bool SendRewardExpedition(long expeditionID, bool useCash)
    {
        Packet_EXPEDITION_RESULT Loc_packet = new Packet_EXPEDITION_RESULT();
        Loc_packet.ex_idx = expeditionID;
        // useCash is passed through as a flag; no cost is checked on this side.
        Loc_packet.use_cash = useCash;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnRewardExpedition);
    }

    // etc 
    public bool SendSetLine(string line)
    {
        Packet_SET_LINE Loc_packet = new Packet_SET_LINE();
        Loc_packet.line = line;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnSetLine);
    }


    public bool SendReadMail(long mailIdx)
    {
        Packet_READ_MAIL Loc_packet = new Packet_READ_MAIL();
        Loc_packet.read_idx = mailIdx;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnReadMail);
    }
    public bool SendReadMailAll(List<long> mailIDList)
    {
        Packet_READ_MAIL_ALL Loc_packet = new Packet_READ_MAIL_ALL();
        // The caller's list is stored by reference.
        Loc_packet.read_list = mailIDList;
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnReadMailAll);
    }

    public bool SendCheckDungeonKey(int dungeonID, int dungeonKey)
    {
        Packet_CHECK_DUNGEON_KEY Loc_packet = new Packet_CHECK_DUNGEON_KEY();
        // Lower-case hex, e.g. 255 becomes "ff"; the key field here is dungeon_key.
        Loc_packet.dg_code = dungeonID.ToString("x");
        Loc_packet.dungeon_key = dungeonKey;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnCheckDungeonKey);
    }
    
    public bool SendCheckInfinityDungeonKey(int dungeonID, int dungeonKey)
    {
        Packet_INFINITY_CHECK_DUNGEON_KEY Loc_packet = new Packet_INFINITY_CHECK_DUNGEON_KEY();
        // Same lower-case hex code as SendCheckDungeonKey, but this packet names its key field
        // dg_key.
        Loc_packet.dg_code = dungeonID.ToString("x");
        Loc_packet.dg_key = dungeonKey;

        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnCheckInfinityDungeonKey);
    }

	//튜토리얼 관련
	public bool SendTutorialGetClear()
	{
		Packet_GET_CLEAR_TUTORIAL Loc_packet = new Packet_GET_CLEAR_TUTORIAL();
		return _Send(NetworkDefine.urlGameServer, Loc_packet, OnGetClearTutorial);
	}

	public bool SendTutorialStep(TutorialNumbering tutorialNumbering, long instanceID = 0, long potentialID = 0)
	{
		Packet_CLEAR_TUTORIAL Loc_packet = new Packet_CLEAR_TUTORIAL();

		// tutorial_code is the enum's integer value in decimal, not hex, e.g. an enum value of 12
		// gives "12".
		Loc_packet.tutorial_code = ((int)tutorialNumbering).ToString();

		// Only four steps attach extra data; for every other step instanceID and potentialID are
		// ignored.
		switch(tutorialNumbering)
		{
		case TutorialNumbering.ComposeExp:
			Loc_packet.crs_idx = instanceID;
			break;
		case TutorialNumbering.Potential:
			Loc_packet.pt_crs_idx = instanceID;
			Loc_packet.potential_idx = potentialID;
			break;
		case TutorialNumbering.Expedition:
			Loc_packet.ex_idx = instanceID;
			break;
		case TutorialNumbering.LordMateryUpgrade:
			// instanceID is formatted as upper-case hex to build the mastery code, which is passed
			// with the value 1.
			ReqOpenMastery Loc_ReqOpenMasteryPacket = new ReqOpenMastery(instanceID.ToString("X"), 1);
			// open_codes is created only when it is null, so a list the packet already holds is
			// kept and appended to.
			if(Loc_packet.open_codes == null)
			{
				Loc_packet.open_codes = new List<ReqOpenMastery>();
			}
			Loc_packet.open_codes.Add(Loc_ReqOpenMasteryPacket);
			break;
		default:
			break;
		}

		bool Loc_sendingSucceed = _Send(NetworkDefine.urlGameServer, Loc_packet, OnClearTutorial);

		// Every tutorial step that goes out is registered with AddPacketResend, whatever its
		// numbering.
		if (Loc_sendingSucceed)
			AddPacketResend(Loc_packet.CMD, Loc_packet, OnClearTutorial);
		
		return Loc_sendingSucceed;
	}
    // 일일 리셋 관련
    public bool SendDailyDataUpdate()
    {
        Packet_UPDATE_DAILY_DATA Loc_packet = new Packet_UPDATE_DAILY_DATA();
        return _Send(NetworkDefine.urlGameServer, Loc_packet, OnDailyDataUpdate);
    }

	// 출석 관련
	public bool SendRequestMonthlyDelivery()
	{
		Packet_REQ_MONTHLY_DELIVERY Loc_packet = new Packet_REQ_MONTHLY_DELIVERY();
		return _Send(NetworkDefine.urlGameServer, Loc_packet, OnResponseMonthlyDelivery);
	}

	public bool SendRequestAttendanceList(int version)
	{
		Packet_GET_ATTENDANCE_LIST Loc_packet = new Packet_GET_ATTENDANCE_LIST();
		// version is sent as attendance_time_idx.
		Loc_packet.attendance_time_idx = version;
		return _Send(NetworkDefine.urlGameServer, Loc_packet, OnResponseAttendanceList);
	}

	public bool SendRequestShortTermAttendanceEvent(int version)
	{
		Packet_GET_ATTENDANCE_SHORT_LIST Loc_packet = new Packet_GET_ATTENDANCE_SHORT_LIST();
		// This packet is identical to the one in SendRequestShortTermDormantAttendanceEvent; the
		// handler chosen below is the only difference.
		Loc_packet.system_attendance_short_update_idx = version;
		return _Send(NetworkDefine.urlGameServer, Loc_packet, OnResponseShortTermAttendanceList);
	}

	public bool SendRequestShortTermDormantAttendanceEvent(int version)
	{
		Packet_GET_ATTENDANCE_SHORT_LIST Loc_packet = new Packet_GET_ATTENDANCE_SHORT_LIST();
		Loc_packet.system_attendance_short_update_idx = version;
		// Same packet as the short-term event request, routed to the dormant-attendance handler.
		return _Send(NetworkDefine.urlGameServer, Loc_packet, OnResponseShortTermDormantAttendanceList);
	}

    // Exception Error 로그 관련
    public bool SendLogExceptionErrors(string logString)
    {
        Packet_LOG_EXCEPTION_ERRORS Loc_packet = new Packet_LOG_EXCEPTION_ERRORS();
        Loc_packet.uuid = "REMOVED_040117_FH";
        // Messages of 4096 characters or more are cut to their first 4096, since Remove(4096)
        // drops everything from index 4096 on; 5000 characters become 4096, and 100 stay 100. A
        // null logString throws on .Length before anything is sent.
        Loc_packet.error_comment = (logString.Length < 4096)? logString : logString.Remove (4096);
		// DateTime.ToString() with no format uses the current culture's default pattern, so the
		// text layout depends on device locale.
		Loc_packet.occur_date = DateTime.UtcNow.ToString();

		// This is the only request in the file sent to urlExceptionServer instead of the game
		// server.
		return _Send(NetworkDefine.urlExceptionServer, Loc_packet, OnLogExceptionErrors);
	}

#region PVP
	public bool SendGetPVPTeam()
	{
		Packet_GET_ATTACK_TEAM_PVP packet = new Packet_GET_ATTACK_TEAM_PVP();
		return _Send(NetworkDefine.urlGameServer, packet, OnGetPVPTeam);
	}

	public bool SendGetMyPVPRankingInfo()
	{
		Packet_GET_MY_RANKING_INFO_PVP packet = new Packet_GET_MY_RANKING_INFO_PVP();
		return _Send(NetworkDefine.urlGameServer, packet, OnGetMyPVPRankingInfo);
	}

	public bool SendUpdatePVPStaminaInfo()
	{
		Packet_UPDATE_STAMINA_TIME_PVP packet = new Packet_UPDATE_STAMINA_TIME_PVP();
		return _Send(NetworkDefine.urlGameServer, packet, OnUpdatePVPStaminaInfo);
	}

	public bool SendReqRegisterPVP(long[] attackTeams, float teamCP)
	{
		Packet_REQ_REGISTER_PVP packet = new Packet_REQ_REGISTER_PVP();
		packet.pvp_attack_teams = attackTeams;
		// The cast truncates toward zero, so a team power of 1234.9 is sent as 1234.
		packet.combat_force = (int)teamCP;

		return _Send(NetworkDefine.urlGameServer, packet, OnReqRegisterPVP);
	}

	public bool SendReqPVPMatching(bool isResetMacthing)
	{
		Packet_REQ_MATCHING_PVP packet = new Packet_REQ_MATCHING_PVP();
		// The caller's flag is copied directly into is_matching.
		packet.is_matching = isResetMacthing;

		// As with the other list and ranking requests, waitingServerTime is reset only after a
		// successful send.
		if(_Send(NetworkDefine.urlGameServer, packet, OnReqPVPMatching))
		{
			PacketLockManager.instance.waitingServerTime = 0;	
			return true;
		}
        return false;
	}

	public bool SendGetPVPWholeRanking(int rankingPageNum)
	{
		Packet_GET_WHOLE_RANKING_PVP packet = new Packet_GET_WHOLE_RANKING_PVP();
		// rankingPageNum is sent as is, with no bounds check here.
		packet.rank_page = rankingPageNum;

		if(_Send(NetworkDefine.urlGameServer, packet, OnGetPVPWholeRanking))
		{
			PacketLockManager.instance.waitingServerTime = 0;	
			return true;
		}
		return false;
	}

	public bool SendGetPVPFriendRanking()
	{
		Packet_GET_FRIEND_RANKING_INFO_PVP packet = new Packet_GET_FRIEND_RANKING_INFO_PVP();

		if(_Send(NetworkDefine.urlGameServer, packet, OnGetPVPFriendRanking))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}
		return false;
	}

	public bool SendShopChargePVPStamina()
	{
		Packet_SHOP_BUY packet = new Packet_SHOP_BUY();
		// A fixed shop code formatted as upper-case hex is used for every call, always with
		// buy_count 1.
		packet.shop_code = 1376257.ToString("X");
		packet.buy_count = 1;
		
		// Goes to urlShopServer rather than the game server.
		return _Send(NetworkDefine.urlShopServer, packet, OnShopChargePVPStamina);
	}

	public bool SendGetPVPBattleHistory()
	{
		Packet_GET_MATCHING_HISTORY_PVP packet = new Packet_GET_MATCHING_HISTORY_PVP();

		if(_Send(NetworkDefine.urlGameServer, packet, OnGetPVPBattleHistory))
		{
			PacketLockManager.instance.waitingServerTime = 0;	
			return true;
		}
		return false;
	}

	public bool SendReqMyPVPReward()
	{
		Packet_REQ_MY_REWARD_PVP packet = new Packet_REQ_MY_REWARD_PVP();
		return _Send(NetworkDefine.urlGameServer, packet, OnReqMyPVPReward);
	}

	public bool SendReqPVPStart(long oppLordId, bool isRevenge)
	{
		Packet_REQ_START_PVP packet = new Packet_REQ_START_PVP();
		packet.opp_lord_idx = oppLordId;
		packet.is_revenge = isRevenge;
		// The team comes from PVPManager's own team at send time, not from AttackTeamManager as in
		// SendStartGame2nd.
		packet.attack_team = PVPManager.instance.myPVPTeam.GetCurrentTeamInstanceIdList();

		return _Send(NetworkDefine.urlGameServer, packet, OnReqPVPStart);
	}

    /// <summary>
    /// Mirrors SendGameResult for PVP: it fills the packet, sends it, and then saves a JSON copy
    /// for FallbackSendReqPVPResult.
    /// </summary>
    public bool SendReqPVPResult(int dungeonId, int dungeonKey, bool isWin, int abusingScore, string abusingTraceLog)
	{
		Packet_REQ_RESULT_PVP packet = new Packet_REQ_RESULT_PVP();
		// Lower-case hex, matching the dungeon code format in SendGameResult.
		packet.dg_code = dungeonId.ToString("x");
		packet.dungeon_key = dungeonKey;
		packet.is_win = isWin;

        if(isWin)
        {
            packet.score_bonus = abusingScore;
            // Same replay rule as the dungeon result: the log is dropped only for abusingScore 0
            // or less with the replay flag false.
            packet.replay_data = (abusingScore <= 0 && LordUserManager.instance.lordUser.replay == false) ?  null : abusingTraceLog;
            // A dungeon flagged by StatChangeTraceLogManager still gets the trace log, even after
            // the rule above gives null.
            if (packet.replay_data == null && StatChangeTraceLogManager.instance.IsDungeonToSendReplay)
                packet.replay_data = abusingTraceLog;
        }
		
        bool Loc_sendingPacketSucceed = _Send(NetworkDefine.urlGameServer, packet, OnReqPVPResult);

        // This shares the Global.tagSave key with SendGameResult, so it overwrites a saved dungeon
        // result, and the reverse is also true.
        ES2.Save(UtilFunc.JsonSerialize(packet), Global.tagSave);

        return Loc_sendingPacketSucceed;
	}

    /// <summary>
    /// Reads the saved JSON back as Packet_REQ_RESULT_PVP and sends it again, so it must follow
    /// SendReqPVPResult and not a dungeon result save.
    /// </summary>
    public void FallbackSendReqPVPResult(MessageBoxResult result)
    {
        Packet_REQ_RESULT_PVP Loc_packet = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_PVP>(ES2.Load<string>(Global.tagSave));
        _Send(NetworkDefine.urlGameServer, Loc_packet, OnReqPVPResult);
    }
#endregion
}
