/*
 * Runs this client's session with the game server and the NPA account library, and builds the chat
 * notices it sends. _SendOnLine numbers each accepted packet, stamps PacketAuth packets with the
 * pair stored by SetAuth, and starts coroutines that post the packet and, for most commands, watch
 * for a timeout. Start begins the NPA chain: NPAEnterToy, guarded by a watchdog coroutine, leads
 * to NPAGetCountry, which picks the server node. Login goes from NPALogin to NPAOnLogin and
 * NPAGetUserInfo; NPAOnGetUserInfo saves the NPA credentials in PlayerPrefs and calls
 * SendLoginWithNPA. NPALogout records a request mode first, which tells NPAOnLogout what follow-up
 * to run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using SimpleJSON;
using NPA;
using NPA.NPCommon;
using Ionic.Zlib;
using IXMERO.Tracking;

public partial class NetworkManager : MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener
{
    /// <summary>
    /// Finds the NetworkManager in the scene with FindObjectOfType on first access and caches it in
    /// _instance. If none exists it returns null, and the search runs again on the next access.
    /// </summary>
    public static NetworkManager instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = GameObject.FindObjectOfType(typeof(NetworkManager)) as NetworkManager;
            }

            return _instance;
        }
    }

    //------------------------------------------------------------------------
    // enum
    #region enum

    public enum NPALogoutRequestMode
    {
        /// <summary>
        /// NPAOnLogout reads this value after the library logout. Normal only clears the tracking
        /// user ID. LogoutFromGameServer also calls SendLogout. LogoutFromRestriction calls
        /// SendLogout and then reopens the title window. GetCountryAfterLogout restarts the country
        /// lookup.
        /// </summary>
        Normal,
        LogoutFromGameServer,
        LogoutFromRestriction,
        GetCountryAfterLogout,
    }
    #endregion

    //------------------------------------------------------------------------
    // get / set
    #region get / set
    public string siteID
    {
        // Clear resets this to an empty string.
        get
        {
            return _siteID;
        }
        set
        {
            _siteID = value;
        }
    }

    /// <summary>
    /// Plain wrapper over _isEnableLivePacket; nothing in this part of the class reads it.
    /// </summary>
    public bool isEnableLivePacket
    {
        get
        {
            return _isEnableLivePacket;
        }
        set
        {
            _isEnableLivePacket = value;
        }
    }
    #endregion

    //------------------------------------------------------------------------
    // unity event
    #region unity event

    private void Awake()
    {
        // Keeps the manager alive across scene loads, so its coroutines (post, timeout, enter
        // watchdog) keep running and the cached singleton stays valid.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    private void Start() {
        // Starts the NPA chain once at startup: deferred app link, then enter, then country
        // lookup.
        InitNPA();

    }

    private void OnDestroy()
    {
        
    }
    #endregion

    //------------------------------------------------------------------------
    // public
    #region public 
    public void Clear()
    {
        // After Clear, _SendOnLine stamps PacketAuth packets with -1 and an empty access code
        // until SetAuth is called again. Emptying the retry list stops packets queued in the old
        // session from being resent.
        _lordIdx = -1;
        _accessCode = string.Empty;
        siteID      = string.Empty;
        retrySendPacketList.Clear();
    }

    /// <summary>
    /// _SendOnLine copies these two values into every PacketAuth it sends. Call this before sending
    /// authenticated packets, or they carry whatever Clear or the field defaults left.
    /// </summary>
    public void SetAuth(long lordIdx, string accessCode)
	{
		_lordIdx = lordIdx;
		_accessCode = accessCode;
	}

    /// <summary>
    /// Returns the numeric value of the configured country enum, not a country code string.
    /// </summary>
    public int GetCountry()
    {
        return (int)GameConfig.instance.country;
    }

    public int GetLanguage()
    {
        return (int)GameConfig.instance.language;
    }

    /// <summary>
    /// Callers never get an exception from a bad payload; they get a T whose ERROR is
    /// ERROR_JSON_PARSING_ERROR. When packetCMD is non-null, CMD and packet_no are copied into it
    /// so the caller can match the failure to its request. A failure is also reported to the server
    /// through LogReporter under the packet's command.
    /// </summary>
    public static T ParseRecievePacket<T>(PacketCmd packetCMD, string jsonString, byte[] rawData=null) where T : ResultPacket, new()
    {
        try
        {
            return UtilFunc.JsonDeserialize<T>(jsonString);
        }
        catch (System.Exception)
        {
        }

        try
        {
            // When rawData is given, it is Base64-encoded and joined with the network key and IV
            // as "data;key;iv". That string is encrypted with the client crypt key and IV before
            // it goes into the report, so the raw payload is never logged in plain text.
            string cryptedString = string.Empty;
            if (rawData != null)
            {
                string batch64String = Convert.ToBase64String(rawData);
                string networkKey = SecureDataManager.GetNetworkCryptKey(false);
                string networkIV = SecureDataManager.GetNetworkCryptIV(false);

                // A missing key or IV is replaced by a fixed literal, so the joined string always
                // has three filled fields.
                if (networkKey == null)
                {
                    networkKey = "DEFAULT";
                }

                if (networkIV == null)
                {
                    networkIV = "DEFAULT";
                }

                cryptedString = UtilFunc.EncryptString(string.Format("{0};{1};{2}", batch64String, networkKey, networkIV), SecureDataManager.GetCryptKey(), SecureDataManager.GetCryptIV());
            }
            else
            {
                cryptedString = "Raw Data is null";
            }

            string Message = string.Format("Json deserialize error : {0}", cryptedString);
            LogReporter.instance.SendLogToServer(packetCMD.CMD, Message, LogType.Exception);
        }
        catch (System.Exception e)
        {
            string Message = string.Format("{0}, Json deserialize error : {1}", e.ToString(), jsonString);
            LogReporter.instance.SendLogToServer(packetCMD.CMD, Message, LogType.Exception);
        }

        // Needs the new() constraint on T to build the error result.
        T result = new T();

        if (packetCMD != null)
        {
            result.CMD = packetCMD.CMD;
            result.packet_no = packetCMD.packet_no;
        }

        result.ERROR = ErrorCodes.ERROR_JSON_PARSING_ERROR;

        return result;
    }
    
    /// <summary>
    /// Returns false without sending when PacketLockManager has locked the command. A locked send
    /// does not use up a packet number. Otherwise packetNo is incremented first: if it was 5, this
    /// packet goes out as 6.
    /// </summary>
    private bool _SendOnLine(string url, object packetObject, WWWOnPacket onCompleteFunc)
    {
        PacketCmd packet = packetObject as PacketCmd;

		if(PacketLockManager.instance.IsLock(packet.CMD) == true)
			return false;
        
		packetNo ++;
        packet.packet_no = packetNo;

        //lord_idx, access_code 강제 세팅.
        PacketAuth packetAuth = packetObject as PacketAuth;
        if( packetAuth != null )
        {
			packetAuth.lord_idx = this._lordIdx;
			packetAuth.access_code = this._accessCode;
        }
        

		// Serialization comes after the number and auth are stamped, so the JSON body contains
		// them.
		string jsonData = UtilFunc.JsonSerialize(packetObject);
        NetworkRequester requester = new NetworkRequester(url);

        // The post and the timeout watcher run as separate coroutines on this MonoBehaviour, both
        // given the same completion callback.
        StartCoroutine( requester.PostAsync(this._lordIdx, packet, jsonData, onCompleteFunc) );
        // LOG_EXCEPTION_ERRORS packets get no timeout coroutine.
        if ( packet.CMD.CompareTo( "LOG_EXCEPTION_ERRORS" ) != 0 )
        {
            StartCoroutine( requester.PostTimeOut( packet.CMD, jsonData, onCompleteFunc) );
        }
        

		return true;
    }

    /// <summary>
    /// The three PacketPrefs-backed getters return empty when their key is missing, so on a first
    /// launch this returns false. A true result only means the login request was issued, not that
    /// it succeeded.
    /// </summary>
    public bool TryAutoLogin()
    {
        if (npaUserId == string.Empty)
            return false;

        if (npaUserToken == string.Empty)
            return false;

        if (npaUserCode == string.Empty)
            return false;

        SendLoginWithNPA(npaUserId, npaUserToken, npaUserCode);
        return true;
    }

    //컨펌이후 재시도할 경우를 위해 추가함.
    public void AddPacketResend(string cmd, object packetObject, WWWOnPacket onCompleteFunc)
    {
        // Nothing checks for an existing entry, so adding the same cmd twice keeps both.
        // TryResendPacket then sends both.
        RetrySendPacketInfo sendInfo    = new RetrySendPacketInfo();

        sendInfo.cmd                    = cmd;
        sendInfo.packetObject           = packetObject;
        sendInfo.onCompleteFunc         = onCompleteFunc;

        this.retrySendPacketList.Add( sendInfo );
    }

    /// <summary>
    /// Removes every entry whose cmd compares equal (CompareTo returns 0), not only the first.
    /// </summary>
    public void RemovePacketResend(string cmd)
    {
        for ( int i = 0; i < this.retrySendPacketList.Count; ++i )
        {
            if ( this.retrySendPacketList[ i ].cmd.CompareTo( cmd ) != 0 )
            {
                continue;
            }

            this.retrySendPacketList.RemoveAt( i );
            // RemoveAt shifts the next entry into slot i, so i is stepped back to check that slot
            // again. Example: [A, A, B] with cmd A. i=0 removes the first A and gives [A, B]. i
            // goes back to 0, and the second A is removed too; without the step-back it would be
            // skipped.
            --i;
        }
    }

    /// <summary>
    /// Returns true at the first entry with a matching cmd.
    /// </summary>
    public bool IsResendPacket( string cmd )
    {
        for ( int i = 0; i < this.retrySendPacketList.Count; ++i )
        {
            if ( this.retrySendPacketList[ i ].cmd.CompareTo( cmd ) != 0 )
            {
                continue;
            }

            return true;      
        }

        return false;
    }

    /// <summary>
    /// Sends every matching entry to the game server URL through _Send, in list order. Entries stay
    /// in the list after sending; only RemovePacketResend or Clear drops them.
    /// </summary>
    public void TryResendPacket( string cmd )
    {
        for ( int i = 0; i < this.retrySendPacketList.Count; ++i )
        {
            if ( this.retrySendPacketList[ i ].cmd.CompareTo( cmd ) != 0 )
            {
                continue;
            }

            RetrySendPacketInfo sendInfo = this.retrySendPacketList[ i ];
            _Send( NetworkDefine.urlGameServer, sendInfo.packetObject, sendInfo.onCompleteFunc );
        }
    }

    /// <summary>
    /// Does nothing when the requested node is already current. Otherwise the node is only stored
    /// as reservedServerNode before logging out; this method does not change serverNode itself.
    /// </summary>
    public void SelectServerNode(VALRITOServerNode newServerNode, LogOutType logoutType)
    {
        if (GameConfig.instance.serverNode == newServerNode)
            return;

        GameConfig.instance.reservedServerNode = newServerNode;
        GameApp.instance.LogOut(logoutType);
    }
    #endregion

    //------------------------------------------------------------------------
    // chatting
    #region chatting

    public void ChattingSendText(string str, ChatTabType chatTabType)
    {
        // Splitting on newline and space with RemoveEmptyEntries only tests for visible content.
        // Example: "  \n " gives zero words, so nothing is sent. A message with content is sent as
        // the original str, not the split words.
        string[] words = str.Split(new char[] { '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length <= 0)
            return;

        // When chat is not ready, the failure goes to ChattingManager as ChattingFail and nothing
        // is emitted.
        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        // Each notice gets a random string from a Well512 seeded with the current tick count. The
        // int cast keeps only the low 32 bits of Ticks.
        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_Lord lordPacket = new ChatPacket_Lord();
        lordPacket.lord_nick = LordUserManager.instance.lordUser.nickName;
        lordPacket.lord_level = LordUserManager.instance.lordData.lordLevel;

        // The lord's current mercenary creature is attached when it is in the inventory; otherwise
        // creatureData is null.
        long mercenaryID = ExpeditionManager.instance.mercenaryID;
        InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(mercenaryID);
        if (creatureData != null)
            lordPacket.creatureData = creatureData.ConvertCreatureData();
        else
            lordPacket.creatureData = null;

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.Message;
        chatInfo.json_data = UtilFunc.JsonSerialize(lordPacket);
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        // Only text chat fills chat_msg; every notice type below sends an empty message and puts
        // its payload in json_data.
        chatInfo.chat_msg = str;
        chatInfo.random = randomString;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        EmitChat(chatInfo, nickName, chatTabType);
    }

    public void ChattingSendEquipment(InventoryEquipmentData equipData, EquipGoodsGetType type, int shopDataID = -1)
    {
        // A null equipment item is dropped silently, before the readiness check, so no error is
        // reported for it.
        if (equipData == null)
            return;

        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        // GM users send no equipment notice. Text chat above has no such check and sends GM
        // messages with isGM set.
        if (LordUserManager.instance.lordUser.isGM == true)
            return;

        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_Equipment equipmentPacket = new ChatPacket_Equipment();
        equipmentPacket.equipData = equipData;
        equipmentPacket.getType = type;
        equipmentPacket.shopDataID = shopDataID;
        equipmentPacket.instanceID = equipData.instanceId;
        // Dungeon and region IDs are filled only for drops; other get types leave those fields at
        // their defaults.
        if (type == EquipGoodsGetType.Drop)
        {
            equipmentPacket.getDungeonID = DungeonManager.instance.curRegionId;
            equipmentPacket.getRegionID = DungeonManager.instance.curRegion.regionId;
        }

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.Equipment;
        chatInfo.json_data = UtilFunc.JsonSerialize(equipmentPacket);
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        chatInfo.random = randomString;
        chatInfo.chat_msg = string.Empty;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        // Equipment, soul gear, rebirth, dungeon-clear and creature level-up notices are each
        // emitted twice: once to the Common tab and once to the Guild tab.
        EmitChat(chatInfo, nickName, ChatTabType.Common);
        EmitChat(chatInfo, nickName, ChatTabType.Guild);
    }

    public void ChattingSendSoulGear(SoulGearGoodsGetType type, InventorySoulGearData soulGearData)
    {
        // A null soul gear is rejected only for grade-up and summon types. Other types may pass
        // null, and the notice is then sent with instanceID and dataID set to -1.
        if (type == SoulGearGoodsGetType.GradeUpSoulGear || type == SoulGearGoodsGetType.SummonSoulGear)
        {
            if (soulGearData == null)
                return;
        }

        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        if (LordUserManager.instance.lordUser.isGM == true)
            return;

        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_SoulGear soulGearPacket = new ChatPacket_SoulGear();
        if (soulGearData != null)
        {
            soulGearPacket.soulGearData = soulGearData;
            soulGearPacket.instanceID = soulGearData.instanceId;
            soulGearPacket.dataID = soulGearData.dataId;
        }
        else
        {
            soulGearPacket.soulGearData = null;
            soulGearPacket.instanceID = -1;
            soulGearPacket.dataID = -1;
        }
        soulGearPacket.getType = type;

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.SoulGear;
        chatInfo.json_data = UtilFunc.JsonSerialize(soulGearPacket);
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        chatInfo.random = randomString;
        chatInfo.chat_msg = string.Empty;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        EmitChat(chatInfo, nickName, ChatTabType.Common);
        EmitChat(chatInfo, nickName, ChatTabType.Guild);
    }

    public void ChattingSendRebirth(int heroDataID)
    {
        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        if (LordUserManager.instance.lordUser.isGM == true)
            return;

        ChatPacket_Lord lordPacket = new ChatPacket_Lord();
        lordPacket.lord_nick = LordUserManager.instance.lordUser.nickName;
        lordPacket.lord_level = LordUserManager.instance.lordData.lordLevel;

        // The creature is looked up by data ID through GetItemAsSameCreature, not by instance ID
        // as text chat does. A miss sends null creatureData.
        InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(heroDataID);
        if (creatureData != null)
            lordPacket.creatureData = creatureData.ConvertCreatureData();
        else
            lordPacket.creatureData = null;

        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.Rebirth;
        chatInfo.json_data = UtilFunc.JsonSerialize(lordPacket);
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        chatInfo.random = randomString;
        chatInfo.chat_msg = string.Empty;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        EmitChat(chatInfo, nickName, ChatTabType.Common);
        EmitChat(chatInfo, nickName, ChatTabType.Guild);
    }

    public void ChattingSendDungeonClear(DungeonType type)
    {
        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        if (LordUserManager.instance.lordUser.isGM == true)
            return;

        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.DungeonClear;
        // The payload is the serialized DungeonType value, not a lord packet.
        chatInfo.json_data = UtilFunc.JsonSerialize(type);
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        chatInfo.random = randomString;
        chatInfo.chat_msg = string.Empty;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        EmitChat(chatInfo, nickName, ChatTabType.Common);
        EmitChat(chatInfo, nickName, ChatTabType.Guild);
    }

    public void ChattingSendCreatureLevelUP(string creatureName)
    {
        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        if (LordUserManager.instance.lordUser.isGM == true)
            return;

        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.CreatureLevelUP;
        // The creature name goes into json_data as is, without JSON serialization.
        chatInfo.json_data = creatureName;
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        chatInfo.random = randomString;
        chatInfo.chat_msg = string.Empty;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        EmitChat(chatInfo, nickName, ChatTabType.Common);
        EmitChat(chatInfo, nickName, ChatTabType.Guild);
    }

    /// <summary>
    /// targetName travels in json_data. Each event sets tab_type before emitting. Built goes only
    /// to Common; the other emitted events go only to Guild. Events not listed in the switch
    /// produce nothing.
    /// </summary>
    public void ChattingSendGuildEvent(GuildEvent guildEvent, string targetName = "")
    {
        if (isReadyChatting() == false)
        {
            ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
            return;
        }

        if (LordUserManager.instance.lordUser.isGM == true)
            return;

        Well512 randomGenerator = new Well512((int)DateTime.Now.Ticks);
        string randomString = randomGenerator.Next().ToString();
        string nickName = LordUserManager.instance.lordUser.nickName;

        ChatPacket_ChatInfo chatInfo = new ChatPacket_ChatInfo();
        chatInfo.type = ChatType.GuildEvent;
        chatInfo.instanceId = LordUserManager.instance.originalLordID;
        chatInfo.random = randomString;
        chatInfo.chat_msg = string.Empty;
        chatInfo.isGM = LordUserManager.instance.lordUser.isGM;
        chatInfo.guild_event = guildEvent;
        chatInfo.json_data = targetName;

        switch (guildEvent)
        {
            case GuildEvent.Built:
                chatInfo.tab_type = ChatTabType.Common;
                EmitChat(chatInfo, nickName, ChatTabType.Common);
                break;

            case GuildEvent.GuildJoinning:
                chatInfo.tab_type = ChatTabType.Guild;
                EmitChat(chatInfo, nickName, ChatTabType.Guild);
                break;

            // GuildJoined is not emitted to other players. It is formatted with targetName and
            // shown only in this client's chat through UpdateChattingText.
            case GuildEvent.GuildJoined:
                string joinedMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildJoined), chatInfo.json_data);
                ChattingManager.instance.UpdateChattingText(joinedMessage, null, chatInfo.tab_type);
                break;

            case GuildEvent.GuildMasterAccept:
                chatInfo.tab_type = ChatTabType.Guild;
                EmitChat(chatInfo, nickName, ChatTabType.Guild);
                break;

            case GuildEvent.GuildOut:
                chatInfo.tab_type = ChatTabType.Guild;
                EmitChat(chatInfo, nickName, ChatTabType.Guild);
                break;

            case GuildEvent.GuildMemberEliminating:
                chatInfo.tab_type = ChatTabType.Guild;
                EmitChat(chatInfo, nickName, ChatTabType.Guild);
                break;

            case GuildEvent.GuildMasterTakeover:
                chatInfo.tab_type = ChatTabType.Guild;
                EmitChat(chatInfo, nickName, ChatTabType.Guild);
                break;
        }
    }
    #endregion

    #region NPA

    /// <summary>
    /// Stored in PlayerPrefs under "npsn"; returns empty when the key is missing. The setter is
    /// private and only NPAOnGetUserInfo assigns it.
    /// </summary>
    public string npaUserId
    {
        get
        {
            if (PlayerPrefs.HasKey("npsn"))
                return PlayerPrefs.GetString("npsn");
            else
                return string.Empty;
        }

        private set 
        {
            // The ID is registered with tracking on every assignment, even when it is unchanged.
            TrackingUtil.AddPlayerId(value);
            // The getter still returns the old value here, because SetString comes after. Example:
            // stored "" and a new ID arrive, so the register event fires. The same ID on a later
            // login sends no event.
            if (npaUserId.Equals(value) == false)
            {
                new ActivityEvent("nx_user_register").Send();
            }
            PlayerPrefs.SetString("npsn", value);
        }
    }

    public string npaUserToken
    {
        get
        {
            if (PlayerPrefs.HasKey("npToken"))
                return PlayerPrefs.GetString("npToken");
            else
                return string.Empty;
        }
        // Unlike npaUserId, the token and code setters have no tracking side effects.
        private set { PlayerPrefs.SetString("npToken", value); }
    }

    public string npaUserCode
    {
        get
        {
            if (PlayerPrefs.HasKey("npaCode"))
                return PlayerPrefs.GetString("npaCode");
            else
                return string.Empty;
        }
        private set { PlayerPrefs.SetString("npaCode", value); }
    }

    public bool isToyLogin
    {
        // NPAOnLogin sets _isToyLogin to true whatever error code it receives.
        get
        {
            return _isToyLogin;
        }
    }

    /// <summary>
    /// Passes the banner group to the library as its numeric value in text form. Example: a group
    /// whose enum value is 3 becomes "3".
    /// </summary>
    private string ConvertTo(NPABannerGroupType bannerGroupType)
    {
        return ((int)bannerGroupType).ToString();
    }

    private void InitNPA()
    {
        // Passes this object as the listener for the deferred app link fetch, then begins the
        // enter step.
        NPAccount.Instance.FBFetchDeferredAppLink(this);
        NPAEnterToy();
    }

    /// <summary>
    /// selectLoginType true calls the library Login overload without a login type.
    /// </summary>
    public void ProcessLoginWithNPA()
    {
        NPALogin(NPLoginType.NPLoginTypeDefault, true);
    }

    public void ProcessLoginWithNPA(NPA.NPLoginType loginType)
    {
        // With no login yet, this goes straight to a guest login.
        if (loginType == NPLoginType.NPLoginTypeNotLogined)
            NPALogin(NPLoginType.NPLoginTypeGuest, false);
        else
        {
            // Any other type skips a new library login. NPAOnLogin is called directly with
            // NeededToSelectLoginType, which it treats like success: it starts push, stores the
            // type and requests user info.
            GameStatistics.instance.SendFunnel("connect_npa");
            NPAOnLogin((int)NPErrorCode.NPErrorCodeNeededToSelectLoginType, loginType);
        }
    }

    public void ProcessLogoutWithNPA(LogOutType logOutType)
    {
        // UserLogOut and Restriction first log out of NPA. SendLogout then runs in NPAOnLogout,
        // chosen by the request mode, and logOutType is recorded before that async logout.
        switch (logOutType)
        {
            case LogOutType.UserLogOut:
                GameConfig.instance.logOutType = LogOutType.UserLogOut;
                NPALogout(NetworkManager.NPALogoutRequestMode.LogoutFromGameServer);
                break;

            case LogOutType.Restriction:
                GameConfig.instance.logOutType = LogOutType.Restriction;
                NPALogout(NetworkManager.NPALogoutRequestMode.LogoutFromRestriction);
                break;
            default:
                // Other logout types skip the NPA logout. Their logOutType is stored only when
                // SendLogout reports true.
                bool result = SendLogout();
                if (result == true)
                {
                    GameConfig.instance.logOutType = logOutType;
                }
                break;
        }
    }

    public void RegisterWithNPA()
    {
        // Only the game-server session is ended here; the NPA session stays logged in. The
        // connect-at-title flag is set before the logout is sent.
        GameConfig.instance.logOutType = LogOutType.System;
        GameConfig.instance.isConnectAccoutnAtTitle = true;
        SendLogout();
    }

    public void UnregisterService()
    {
        NPAccount.Instance.UnregisterService(this);
    }

    public void ShowNotice()
    {
        NPAccount.Instance.ShowNotice((INPOnCloseListener)this);
    }

    public void ShowPlate()
    {
        // Contact info for the plate: character name, game version and current server node, plus
        // fixed literals for the network version and market. The plate is opened with index 0.
        NPCSInfo c_info = new NPCSInfo();
        c_info["Character_Name"] = LordUserManager.instance.lordUser.nickName; //pc_name 
        c_info["Game_Version"] = GameDefs.GameVersion.ToString(); //game_version
        c_info["Network_Version"] = "1.2.0"; //ntw_version
        c_info["Market"] = "Google";
        c_info["ServerName"] = GameConfig.instance.serverNode.ToString(); //server_idx
        NPAccount.Instance.ShowPlate(0, c_info, (INPPlateListener)this);
    }

    /// <summary>
    /// Lets startup continue to the country lookup and marks the enter step Passed, so a timeout or
    /// a failed enter does not block the game.
    /// </summary>
    private void SkipEnterToy()
    {
        NPAFromEnterToyToGetCountry();
        GameConfig.instance.statusForEnterToy = NetworkManager.EnterToyStatus.Passed;
    }

    /// <summary>
    /// Adds 0.01 per wait and stops once the status leaves Requested. It skips the enter step when
    /// the counted time passes PacketTimeOutSecond. Each WaitForSeconds lasts at least one frame,
    /// so with frames longer than 10 ms the real wait is longer than the counted time.
    /// </summary>
    private IEnumerator StartEnterToyWatchDog()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            elapsedTimeForEnterToy += 0.01f;
            if (GameConfig.instance.statusForEnterToy != NetworkManager.EnterToyStatus.Requested)
                break;

            if (elapsedTimeForEnterToy > NetworkDefine.PacketTimeOutSecond)
            {
                SkipEnterToy();
                break;
            }
        }

        // Reset so a retried NPAEnterToy counts from zero.
        elapsedTimeForEnterToy = 0f;
    }

    private void NPAEnterToy()
    {
        // Status must be Requested before the watchdog starts, or its first check would end it at
        // once.
        GameConfig.instance.statusForEnterToy = NetworkManager.EnterToyStatus.Requested;
        StartCoroutine(StartEnterToyWatchDog());

        PacketLockManager.instance.ShowServerWaitImage(true);
        // When the enter step is already done, the success handler runs synchronously. The status
        // becomes Passed before the watchdog's first step, so the watchdog ends on that step.
        if (GameConfig.instance.isEnteredToy)
        {
            NPAOnEnterToy((int)NPErrorCode.NPErrorCodeSuccess);
        }
        else
        {
            NPAccount.Instance.EnterToy(this);
        }
    }

    private void NPAOnEnterToy(int errorCode)
    {
        // Success and auth-crash errors both count as Passed; any other error is Failed. The
        // watchdog stops in every case because the status is no longer Requested.
        if (errorCode == (int)NPErrorCode.NPErrorCodeSuccess || NPAccount.Instance.isAuthCrashError(errorCode) == true)
        {
            GameConfig.instance.statusForEnterToy = EnterToyStatus.Passed;
        }
        else
        {
            GameConfig.instance.statusForEnterToy = EnterToyStatus.Failed;
        }
        PacketLockManager.instance.ShowServerWaitImage(false);

        if (errorCode == (int)NPErrorCode.NPErrorCodeSuccess)
        {
            NPAFromEnterToyToGetCountry();
        }
        else if (NPAccount.Instance.isAuthCrashError(errorCode) == true)
        {
            // After an auth crash, NPA is logged out with GetCountryAfterLogout, so the country
            // lookup runs from NPAOnLogout.
            NPALogout(NetworkManager.NPALogoutRequestMode.GetCountryAfterLogout);
        }
        else if (errorCode == (int)NPErrorCode.NPErrorCodeDenyGame)
        {
            // A denied game shows a message whose OK button quits the application.
            MessageBoxData notConnectedMessageBox = new MessageBoxData();
            notConnectedMessageBox.SetMessageBoxData(StringTableDefineManager.GetString(ClientMessageDefine.FailedToEnterToyWithAppAuth),
                NPAOnEnterToy_QuitApp, MessageBoxShowType.OK, null, null);
            MessageBoxManager.instance.RequestOpen(ref notConnectedMessageBox);
        }
        else if (errorCode == (int)NPErrorCode.NPErrorCodeNeededToCheckNetworkState || errorCode == (int)NPErrorCode.NPErrorCodeNeededToTurnOnNetwork)
        {
            // Network errors show a message whose OK restarts the enter step, including a new
            // watchdog.
            MessageBoxData notConnectedMessageBox = new MessageBoxData();
            notConnectedMessageBox.SetMessageBoxData(StringTableDefineManager.GetString(ClientMessageDefine.InternetIsNotConnected),
                NPAOnEnterToy_Retry, MessageBoxShowType.OK, null, null);
            MessageBoxManager.instance.RequestOpen(ref notConnectedMessageBox);
        }
        else
        {
            // Any other error shows a message whose OK skips the enter step and continues to the
            // country lookup.
            MessageBoxData enterToyFailedMessageBox = new MessageBoxData();
            enterToyFailedMessageBox.SetMessageBoxData(StringTableDefineManager.GetString(ClientMessageDefine.FailedToEnterToy),
                NPAOnEnterToy_Skip, MessageBoxShowType.OK, null, null);
            MessageBoxManager.instance.RequestOpen(ref enterToyFailedMessageBox);
        }
    }

    public void NPAOnEnterToy_Retry(MessageBoxResult result)
    {
        NPAEnterToy();
    }

    public void NPAOnEnterToy_Skip(MessageBoxResult result)
    {
        SkipEnterToy();
    }

    public void NPAOnEnterToy_QuitApp(MessageBoxResult result)
    {
        GameApp.QuitApplication();
    }

    private void NPAFromEnterToyToGetCountry()
    {
        NPAGetCountry();
    }

    private void NPALogin(NPA.NPLoginType loginType, bool selectLoginType)
    {
        GameStatistics.instance.SendFunnel("connect_npa");
        if (selectLoginType == true)
            NPAccount.Instance.Login((INPListener)this);
        else
            NPAccount.Instance.Login(loginType, (INPListener)this);
        // The wait image shown here is hidden in NPAOnLogin.
        PacketLockManager.instance.ShowServerWaitImage(true);
    }

    private void NPAOnLogin(int errorCode, NPA.NPLoginType loginType)
    {
        _isToyLogin = true;
        // NeededToSelectLoginType is treated like success. This is the code ProcessLoginWithNPA
        // passes when it skips a library login.
        if (errorCode == (int)NPErrorCode.NPErrorCodeSuccess || errorCode == (int)NPErrorCode.NPErrorCodeNeededToSelectLoginType)
        {
            GameStatistics.instance.SendFunnel("connect_npa_2");
            // Push registration uses SENDER_ID_FOR_GCM. lastLoginType is read later by
            // NPAOnGetUserInfo to pick the revoke message.
            NPAccount.Instance.pushInit((INPRecvNotificationListener)this, SENDER_ID_FOR_GCM);
            lastLoginType = loginType;
            GameConfig.npaLoginType = loginType;
            NPAGetUserInfo();
        }
        else if (errorCode == (int)NPErrorCode.NPSSAPINoNeedToRecover)
        {
            ShowLoginGUIWithNPA();
        }
        else if (errorCode == (int)NPErrorCode.NPErrorCodeNeededToRecover)
        {
            // Recovery is handed to the library with this object as listener; no login GUI is
            // shown in this branch.
            NPAccount.Instance.RecoverUser(this);
        }
        else
        {
            ShowLoginGUIWithNPA();

            // The error code is shown in the alarm as the NPErrorCode enum name.
            string errorcode_str = ((NPA.NPErrorCode)errorCode).ToString();
            AlarmManager.instance.AlarmServerMessage(StringTableManager.GetString(ErrorCodes.ERROR_NPA_LOGIN_FAIL), errorcode_str, errorCode, false);
        }
        PacketLockManager.instance.ShowServerWaitImage(false);
    }

    private void NPAGetUserInfo()
    {
        NPAccount.Instance.GetUserInfo(this);
        PacketLockManager.instance.ShowServerWaitImage(true);
    }

    private void NPAOnGetUserInfo(int errorCode, SimpleJSON.JSONNode resultJson)
    {
        if (errorCode == (int)NPErrorCode.NPErrorCodeSuccess)
        {
            // Assigning through the private setters also registers the ID with tracking and may
            // send the register event.
            npaUserId = (string)resultJson["npsn"];
            npaUserToken = (string)resultJson["npToken"];
            npaUserCode = (string)resultJson["npaCode"];
            IXMERO.Ads.AdMediation.SetUserId(npaUserId);
            MATManager.instance.SetUserID(npaUserCode);
            MATManager.instance.MeasureEvent(MATManager.MATMeasureType.Login, new object[] { npaUserCode });

            // Syncs push agreement. If the local options file exists, the local setting wins and
            // is sent to the library when it differs. Otherwise the library value is copied into
            // the local config. Any exception here is swallowed, so login still proceeds.
            try
            {
                int agreeType = resultJson["pushAgree"].AsInt;
                if (UtilFunc.DoesFileExist(GameDefs.nativePlatformOptionFilePath, true))
                {
                    int configAgreeType = GameConfig.instance.nativePlatformOption.optionRemotePush;
                    if (agreeType != configAgreeType)
                        NPASetPushOnOff(configAgreeType);
                }
                else
                {
                    GameConfig.instance.nativePlatformOption.optionRemotePush = agreeType;
                }
            }
            catch (Exception)
            {
            }

            // All three values are set by now, which is what TryAutoLogin later needs to succeed.
            SendLoginWithNPA(npaUserId, npaUserToken, npaUserCode);
        }
        else if (NPAccount.Instance.isAuthCrashError(errorCode))
        {
            // After an auth crash, NPA is logged out in Normal mode, so NPAOnLogout runs no
            // follow-up.
            NPALogout(NPALogoutRequestMode.Normal);
            
            bool c_confirmRevoke = false;
            // The revoke prompt is used only for the NPLoginTypeGooglePlus type with an invalid
            // credentials token. Every other auth crash gets the generic login-fail alarm.
            if (lastLoginType == NPLoginType.NPLoginTypeGooglePlus &&
                errorCode == (int)NPAuthFailCode.NPAuthFailCode_InvalidCredentialsToken)
                c_confirmRevoke = true;

            ShowLoginGUIWithNPA();

            string errorcode_str = ((NPA.NPErrorCode)errorCode).ToString();
            if (c_confirmRevoke == true)
                AlarmManager.instance.AlarmClientMessage(StringTableDefineManager.GetString(ClientMessageDefine.NEED_GOOGLEPLUS_REVOKE), OnRevokeConfirm, false);
            else
                AlarmManager.instance.AlarmServerMessage(StringTableManager.GetString(ErrorCodes.ERROR_NPA_LOGIN_FAIL), errorcode_str, errorCode, false);            
        }
        else
        {
            ShowLoginGUIWithNPA();

            string errorcode_str = ((NPA.NPErrorCode)errorCode).ToString();
            AlarmManager.instance.AlarmServerMessage(StringTableManager.GetString(ErrorCodes.ERROR_NPA_LOGIN_FAIL), errorcode_str, errorCode, false);
        }
        PacketLockManager.instance.ShowServerWaitImage(false);
    }

    private void NPAGetCountry()
    {
        NPAccount.Instance.GetCountryFromServer(this);
    }

    private void NPAOnGetCountry(int errorCode, SimpleJSON.JSONNode resultJson)
    {
        // A successful lookup always stores the country code. The server node is set from it, the
        // patch GUI enabled and the OnInit_Done banner shown only when node addresses need
        // patching.
        if (errorCode == (int)NPErrorCode.NPErrorCodeSuccess)
        {
            GameConfig.instance.SetCountryCode(resultJson["countryCode"].AsInt);
            if (NetworkDefine.IsNeedPatchServerNodeAddresses() == true)
            {
                GameConfig.instance.SetServerNode(resultJson["countryCode"].AsInt, false);
                EventGenerator.instance.UpdateGUI(GUIEventType.EnablePatchGUI, WindowType.None);

                ShowNPABanner(NPABannerGroupType.OnInit_Done, null);

            }
        }
        else
        {
            // On failure, the default node is used and the error logged only when addresses need
            // patching. Otherwise this branch does nothing.
            string errorcode_str = ((NPA.NPErrorCode)errorCode).ToString();
            if (NetworkDefine.IsNeedPatchServerNodeAddresses() == true)
            {
                GameConfig.instance.SetServerNodeWithDefault();
                EventGenerator.instance.UpdateGUI(GUIEventType.EnablePatchGUI, WindowType.None);

                if (null != LogReporter.instance)
                {
                    LogReporter.instance.SendLogToServer(string.Format("[NPA] Error Get Coountry! - {0}", errorCode.ToString()), resultJson.ToString(), LogType.Error);
                }
            }
        }
    }

    private void NPALogout(NPALogoutRequestMode newLogoutRequestMode = NPALogoutRequestMode.Normal)
    {
        // The mode must be stored before Logout, because NPAOnLogout reads it to choose the
        // follow-up.
        npaLogoutRequestMode = newLogoutRequestMode;
        NPAccount.Instance.Logout(this);
    }

    private void NPAOnLogout(int errorCode)
    {
        // The tracking user ID is cleared for every mode. errorCode is not checked, so the
        // follow-up runs even when the logout reported an error.
        MATManager.instance.SetUserID(string.Empty);

        if (npaLogoutRequestMode == NPALogoutRequestMode.LogoutFromGameServer)
        {
            SendLogout();
        }
        else if (npaLogoutRequestMode == NPALogoutRequestMode.LogoutFromRestriction)
        {
            SendLogout();
            TitleGUI titleGUI = GUIManager.instance.GetWindow<TitleGUI>(WindowType.Title);
            if (titleGUI != null)
            {
                titleGUI.ReopenWindow();
            }
        }
        else if (npaLogoutRequestMode == NPALogoutRequestMode.GetCountryAfterLogout)
        {
            NPAFromEnterToyToGetCountry();
        }
    }

    private void NPAOnPushOnOff(NPRequestTypeTag tag, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.NPErrorCodeSuccess)
        {
            // A toast appears only on success and only for the Korea country setting. It names the
            // agree or disagree result with the current UTC time; other request tags show nothing.
            if (GameConfig.instance.country == VALRITOCountry.Korea)
            {
                string resultMessage = string.Empty;
                bool shouldShowMessage = false;

                if (tag == NPRequestTypeTag.NPRequestTypeOnPush)
                {
                    shouldShowMessage = true;
                    resultMessage = string.Format(StringTableManager.GetString(UIText.OptionNotifyAgree), UtilFunc.GetUtcNow().ToString());
                }
                else if (tag == NPRequestTypeTag.NPRequestTypeOffPush)
                {
                    shouldShowMessage = true;
                    resultMessage = string.Format(StringTableManager.GetString(UIText.OptionNotifyDisagree), UtilFunc.GetUtcNow().ToString());
                }

                if (shouldShowMessage == true)
                {
                    MessageBoxManager.instance.toastMessageBox.OpenWindow(resultMessage);
                }
            }
        }
    }

    public void NPASetPushOnOff(int agreeType)
    {
        // Only 1 means agree; 0, 2, -1 or any other value sends disagree.
        if (agreeType == 1)
        {
            NPAccount.Instance.SetPushAgreement(NPPushAgreementType.PushAgree, this);
        }
        else
        {
            NPAccount.Instance.SetPushAgreement(NPPushAgreementType.PushDisagree, this);
        }
    }

    public void ShowNPABanner(NPABannerGroupType groupType, OnCloseStartBannerHandler handler)
    {
        // Handlers are added with += and are not removed here, so each call with a handler adds
        // one more subscriber. A null handler, as NPAOnGetCountry passes, shows the banner without
        // subscribing.
        if (handler != null)
        {
            OnCloseStartBannerEvent += handler;
        }
        NPAccount.Instance.ShowBanner(ConvertTo(groupType), this);
    }
    #endregion
}
