/*
 * Runs the game's Socket.IO chat link (BestHTTP) and turns its events into chat lines and menu
 * alerts. ChattingConnect builds a SocketManager with auto-connect off, binds every handler, then
 * opens it. From there control runs connect → ChattingLogin → login_ans → channel joins → join
 * answers, while chat and alert events arrive independently. Incoming chat is two layers of JSON:
 * an outer ChatPacket_Chat whose chat_msg holds a ChatPacket_ChatInfo. OnChat unpacks it into
 * NGUI-markup text for ChattingManager, and EmitChat builds the same nesting when sending. Both
 * error events tear down chattingClient and rebuild it, so that field is the shared state every
 * method depends on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using BestHTTP.SocketIO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;
using NPA;
using SimpleJSON;
using System.Security;
using BestHTTP.SocketIO.Events;

public partial class NetworkManager : MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener
{
    #region Static variable
    private static NetworkManager _instance;
    #endregion
    #region Static method

    #endregion

    #region Instance variable
    /// <summary>
    /// Socket.IO manager for the chat server. It is null before ChattingConnect, after a failed Uri
    /// build, and briefly during each reconnect. The Emit calls below dereference it without a
    /// check, so sending needs a prior successful connect.
    /// </summary>
    private SocketManager chattingClient;
    private int packetNo;
    private NetworkContentHelper networkContentHelper;
    /// <summary>
    /// Holds the send routine. The constructor points it at _SendOnLine.
    /// </summary>
    private Send _Send;
    private string _siteID;
    private bool _isEnableLivePacket;
    [HideInInspector]
    public string dungeonPostString;
    [HideInInspector]
    public string dungeonResponseString;
    private bool _isToyLogin;
    private NPLoginType npaRequestLoginType;
    private float elapsedTimeForEnterToy;
    private NPALogoutRequestMode npaLogoutRequestMode;

    /// <summary>
    /// Each command pair keeps the common-channel name at index 0 and the guild-channel name at
    /// index 1. Handlers pick the tab by comparing packet.EventName against these slots, so the
    /// index order must match across all five arrays.
    /// </summary>
    private string[] chatCMDJoin = new string[] { "join", "guild_join" };
    private string[] chatCMDJoinAns = new string[] { "join_ans", "guild_join_ans" };
    private string[] chatCMDLeave = new string[] { "leave", "guild_leave" };
    private string[] chatCMDLeaveAns = new string[] { "leave_ans", "guild_leave_ans" };
    private string[] chatCMDChat = new string[] { "chat", "guild_chat" };

    /// <summary>
    /// Credentials that ChattingLogin copies into every login packet. They default to -1 and empty,
    /// and whatever they hold when the login is emitted is what the server sees.
    /// </summary>
    private long _lordIdx = -1L;
    private string _accessCode = string.Empty;

    public List<RetrySendPacketInfo> retrySendPacketList = new List<RetrySendPacketInfo>();
    public GameUpdateStatus gameUpdateStatus = GameUpdateStatus.None;

    private readonly string SENDER_ID_FOR_GCM = "YOUR_GCM_SENDER_ID";
    private string msg = string.Empty;
    private string npaResultMsg = string.Empty;
    private NPLoginType lastLoginType = NPLoginType.NPLoginTypeNotLogined;
    private int[] localPushIds = new int[] { 10000, 20000, 30000, 40000 };
    #endregion

    #region Instance method
    /// <summary>
    /// Creates the content helper and binds the _Send delegate to _SendOnLine.
    /// </summary>
    private NetworkManager()
    {
        networkContentHelper = new NetworkContentHelper();
        _Send = _SendOnLine;
    }

    public delegate void OnCloseStartBannerHandler();

    private event OnCloseStartBannerHandler OnCloseStartBannerEvent;

    /// <summary>
    /// Bound to the socket's "connect" event. Logging in as soon as the socket opens is what starts
    /// the login → join chain.
    /// </summary>
    void OnConnectTryLogin(Socket socket, Packet packet, params object[] args)
    {
        ChattingLogin();
    }

    /// <summary>
    /// Handles the library-level SocketIOEventTypes.Error. It closes the failing manager and clears
    /// the field so isReadyChatting reports false. It then builds and opens a brand-new connection,
    /// so every handler is bound again on the new socket. Nothing here limits how often this cycle
    /// can repeat.
    /// </summary>
    void OnChattingError(Socket socket, Packet packet, params object[] args)
    {
        if (chattingClient != null)
        {
            chattingClient.Close();
        }
        chattingClient = null;
        ChattingConnect();
    }

    /// <summary>
    /// Reports ServerConnectFail to the chat UI, then schedules another login on the same socket
    /// instead of reconnecting.
    /// </summary>
    void OnLoginFail(Socket socket, Packet packet, params object[] args)
    {

        ChattingManager.instance.ResponseError(ChattingErrorType.ServerConnectFail);
        if (NetworkManager.instance != null)
        {
            StartCoroutine(WaitAndReLogin());
        }
    }

    /// <summary>
    /// Waits 8 seconds and resends the login. It uses whatever chattingClient holds at that moment,
    /// which may be a newer manager if an error rebuilt the connection meanwhile.
    /// </summary>
    IEnumerator WaitAndReLogin()
    {
        yield return new WaitForSeconds(8.0f);
        ChattingLogin();
    }

    /// <summary>
    /// Runs after a successful login. args[0] is the server's answer dictionary, and joined_room_no
    /// is the room the server placed the user in. If the saved channel is invalid by
    /// Global.IsInvalidValue, the server's room is adopted; otherwise the saved channel is
    /// rejoined. For example, with joined_room_no "3" and an invalid saved value, channel 3 is
    /// stored and joined. A parse failure is only logged: the common join is skipped but the guild
    /// join below is still attempted.
    /// </summary>
    void OnLoginSuccessTryJoin(Socket socket, Packet packet, params object[] args)
    {
        if (packet.EventName != "login_ans")
            return;

        IDictionary<string, object> res = args[0] as IDictionary<string, object>;
        string strChannel = res["joined_room_no"].ToString();
        try
        {
            int channel = int.Parse(strChannel);
            if(Global.IsInvalidValue(GameConfig.instance.chattingChannel))
            {
                GameConfig.instance.chattingChannel = channel;
            }
            ChattingChannelJoin(GameConfig.instance.chattingChannel, ChatTabType.Common);
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }

        // The guild tab always joins room 1, and only when the guild system allows chatting.
        if(GuildSystemManager.instance.PossibleChatting())
        {
            ChattingChannelJoin(1, ChatTabType.Guild);
        }
    }

    /// <summary>
    /// Shared answer handler for both join commands. The event name's index in chatCMDJoinAns
    /// selects the tab, and any other name is ignored.
    /// </summary>
    void OnJoinSuccess(Socket socket, Packet packet, params object[] args)
    {
        ChatTabType chatTabType = ChatTabType.None;

        if (packet.EventName.Equals(chatCMDJoinAns[0]))
        {
            chatTabType = ChatTabType.Common;
        }
        else if (packet.EventName.Equals(chatCMDJoinAns[1]))
        {
            GuildSystemManager.instance.isConnectedGuildChat = true;
            chatTabType = ChatTabType.Guild;
        }
        else
            return;

        string chattingMessage = string.Empty;

        IDictionary<string, object> res = args[0] as IDictionary<string, object>;


        if (chatTabType == ChatTabType.Common)
        {
            // The server's room_no overwrites the saved channel, so later rejoins use it. For
            // example, room_no "7" stores 7 and formats the join text with 7.
            string strChannel = res["room_no"].ToString();
            int channel = int.Parse(strChannel);
            GameConfig.instance.chattingChannel = channel;
            chattingMessage = string.Format(StringTableManager.GetString(UIText.ChattingChannelJoin), channel);
        }
        else
        {
            // enable_chat is cast directly to bool, so it must arrive as a boolean. When it is
            // false, the guild chat is marked closing and no join line is shown, although
            // isConnectedGuildChat has already been set true above.
            bool isEnableChat = (bool)res["enable_chat"];
            
            GuildSystemManager.instance.isClosingChat = !isEnableChat;

            if (GuildSystemManager.instance.isClosingChat)
                return;

            chattingMessage = string.Format(StringTableManager.GetString(UIText.ChattingGuildJoin));
	        EventGenerator.instance.UpdateChattingJoinWhenGuildJoin();
        }

        ChattingManager.instance.UpdateChattingText(chattingMessage, null, chatTabType);
		EventGenerator.instance.UpdateChattingChanelChange (chatTabType);
    }

    /// <summary>
    /// Retries a join after a failure. For both tabs it rejoins
    /// GameConfig.instance.chattingChannel, and it does not read the answer dictionary.
    /// </summary>
    void OnJoinFail(Socket socket, Packet packet, params object[] args)
    {
        ChatTabType chatTabType = ChatTabType.None;

        if (packet.EventName.Equals(chatCMDJoinAns[0]))
        {
            chatTabType = ChatTabType.Common;
        }
        else if (packet.EventName.Equals(chatCMDJoinAns[1]))
        {
            chatTabType = ChatTabType.Guild;
        }
        else
            return;

        IDictionary<string, object> res = args[0] as IDictionary<string, object>;
        ChattingChannelJoin(GameConfig.instance.chattingChannel, chatTabType);
    }

    /// <summary>
    /// Only the guild leave answer changes state: it marks guild chat closing and disconnected and
    /// turns off the guild chat alarm. A common-channel leave has no effect here.
    /// </summary>
    void OnLeave(Socket socket, Packet packet, params object[] args)
    {
        ChatTabType chatTabType = ChatTabType.None;

        if (packet.EventName.Equals(chatCMDLeaveAns[0]))
        {
            chatTabType = ChatTabType.Common;
        }
        else if (packet.EventName.Equals(chatCMDLeaveAns[1]))
        {
            chatTabType = ChatTabType.Guild;
            GuildSystemManager.instance.isClosingChat = true;
            GuildSystemManager.instance.isConnectedGuildChat = false;
            GameConfig.instance.chattingGuildAlarm = false;
        }
        else
            return;
    }

    /// <summary>
    /// Chooses the message template for a chat event. The guild tab maps each known key to its
    /// guild variant; Alchemy uses the same key for both tabs. Any other key on the guild tab
    /// returns an empty template, so the formatted line comes out empty. All non-guild tabs use the
    /// key unchanged.
    /// </summary>
    string GetChatMessageAsTabType( ChatTabType tabType, ClientMessage messageType)
    {
        if (tabType == ChatTabType.Guild)
        {
            switch(messageType)
            {
                case ClientMessage.ChatGetEquipInLostIsland:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInLostIsland);
                case ClientMessage.ChatGetEquipInDimension:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInDimension);
                case ClientMessage.ChatGetEquipInDrop:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInDrop);
                case ClientMessage.ChatGetEquipInGacha:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInGacha);
                case ClientMessage.ChatGetEquipInGachaCash:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInGachaCash);
                case ClientMessage.ChatGetEquipInSmelt:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInSmelt);
                case ClientMessage.ChatGetEquipInGrade:
                    return StringTableManager.GetString(ClientMessage.ChatGuildGetEquipInGrade);
                case ClientMessage.ChatGetEquipmentInAlchemy:
                    return StringTableManager.GetString(ClientMessage.ChatGetEquipmentInAlchemy);
                case ClientMessage.ChatRebith:
                    return StringTableManager.GetString(ClientMessage.ChatGuildRebith);
                case ClientMessage.ChatClearInfinityDungeon:
                    return StringTableManager.GetString(ClientMessage.ChatGuildClearInfinityDungeon);
                case ClientMessage.ChatCretureLevelup:
                    return StringTableManager.GetString(ClientMessage.ChatGuildCretureLevelup);
                default:
                    return string.Empty;
            }
        }
        return StringTableManager.GetString(messageType);
    }

    /// <summary>
    /// Handles both chat events. The outer dictionary gives the sender, permission and chat_msg,
    /// and chat_msg is itself JSON for ChatPacket_ChatInfo carrying type, tab_type, instanceId,
    /// random and json_data. Each ChatType branch builds one NGUI-markup line and passes it with
    /// ChatTabType.None, so ChattingManager relies on _ChatInfo rather than the event name to place
    /// it.
    /// </summary>
    void OnChat(Socket socket, Packet packet, params object[] args)
    {

        ChatTabType chatTabType = ChatTabType.None;

        if (packet.EventName.Equals(chatCMDChat[0]))
        {
            chatTabType = ChatTabType.Common;
        }
        else if (packet.EventName.Equals(chatCMDChat[1]))
        {
            chatTabType = ChatTabType.Guild;
        }
        else
            return;
        
        IDictionary<string, object> res = args[0] as IDictionary<string, object>;
        // Escaping the sender name keeps NGUI tags typed into a nickname from being rendered as
        // markup.
        string from = NGUIText.EscapeSymbols(res["from_who"].ToString());
        string msg = res["chat_msg"].ToString();
        // The permission stays -1 when the key is absent. short.Parse throws on a non-numeric
        // value, which aborts the whole handler.
        short userPermission = -1;
        if( res.ContainsKey("user_permission"))
        {
            userPermission = short.Parse( res["user_permission"].ToString());
        }

        ChatPacket_Chat _Chat = new ChatPacket_Chat();
        _Chat.from_who = from;
        _Chat.chat_msg = msg;
        _Chat.user_permission = userPermission;

        // Permission -100 is what marks a game-manager sender. It changes the name styling and
        // suppresses every non-text branch below.
        bool isGameManager = userPermission == -100 ? true : false;
        string gameManagerColor = "[7cff77]";
        string gameManagerOtherMsgColor = "[dc143c]";
        string normalUserColor = "[f2d2a0]";

        ChatPacket_ChatInfo _ChatInfo = UtilFunc.JsonDeserialize<ChatPacket_ChatInfo>(msg);
        // The tab used for styling comes from the inner payload, not from which event delivered
        // the packet.
        ChatTabType tabIndex = _ChatInfo.tab_type;


        // Messages from blocked users are dropped before any formatting or lookup.
        if (ChattingManager.instance.IsContainBlockUser(_ChatInfo.instanceId))
        {
            return;
        }

        switch (_ChatInfo.type)
        {
            case ChatType.Message:
                {
                    string resultChatMessage = string.Empty;                    
                    string commonName = StringTableManager.GetString(UIText.ChattingCommonTitle);
                    string guildName = StringTableManager.GetString(UIText.ChattingGuildTItle);
                    string chatText = NGUIText.EscapeSymbols(_ChatInfo.chat_msg);

                    // Lines whose instanceId equals the local lord's originalLordID get the
                    // gameManagerColor name styling; other senders get normalUserColor with an
                    // underlined name.
                    if (_ChatInfo.instanceId == LordUserManager.instance.originalLordID)
                    {
                        string newMessage = string.Empty;
                        if (isGameManager)
                            newMessage = string.Format("{0}{1}[-]", gameManagerOtherMsgColor, from);
                        else if (tabIndex == ChatTabType.Guild)
                            newMessage = string.Format("{0}{1}{2}[-]", gameManagerColor, guildName, from);
                        else
                            newMessage = string.Format("{0}{1}{2}[-]", gameManagerColor, commonName, from);
                        // Every clickable name carries "type,hexInstanceId,random" in an NGUI
                        // [url=] tag. For example, instanceId 255 gives "Message,FF," followed by
                        // the random value.
                        string friendType = string.Format("{0},{1},{2}", ChatType.Message.ToString(), _ChatInfo.instanceId.ToString("X"), _ChatInfo.random);
                        newMessage = string.Format("[url={0}]{1}[/url]", friendType, newMessage);
                        string newChatMsg;
                        // Guild-tab text gets its own colour tag, while common-tab text is shown
                        // as escaped plain text.
                        if (tabIndex == ChatTabType.Guild)
                        {
                            newChatMsg = string.Format("[a285ff]{0}[-]", chatText);
                        }
                        else
                        {
                            newChatMsg = chatText;
                        }
                        resultChatMessage = string.Format("{0} : {1}", newMessage, newChatMsg);
                    }
                    else
                    {
                        string newMessage = string.Empty;
                        if (isGameManager)
                            newMessage = string.Format("[u][GM]{0}[/u] ", from);
                        else if (tabIndex == ChatTabType.Guild)
							newMessage = string.Format("{0}{1}{2}[-]", normalUserColor, guildName, from);
						else
							newMessage = string.Format("{0}{1}[u]{2}[/u][-] ", normalUserColor, commonName, from);
                        string friendType = string.Format("{0},{1},{2}", ChatType.Message.ToString(), _ChatInfo.instanceId.ToString("X"), _ChatInfo.random);
                        newMessage = string.Format("[url={0}]{1}[/url]", friendType, newMessage);
                        string newChatMsg;
                        if (tabIndex == ChatTabType.Guild)
                        {
                            newChatMsg = string.Format("[a285ff]{0}[-]", chatText);
                        }
                        else
                        {
                            newChatMsg = chatText;
                        }
                        resultChatMessage = string.Format("{0} : {1}", newMessage, newChatMsg);
                    }

                    // A game-manager line is wrapped once more in gameManagerOtherMsgColor, so the
                    // whole line carries that colour.
                    if (isGameManager)
                        resultChatMessage = string.Format("{0}{1}[-]", gameManagerOtherMsgColor, resultChatMessage);

                    ChattingManager.instance.UpdateChattingText(resultChatMessage, _ChatInfo, ChatTabType.None );
                    break;
                }
            // Equipment lines read a ChatPacket_Equipment from json_data. The link uses the item's
            // instanceID rather than the sender's, and the name colour comes from the item's
            // quality and transcend state.
            case ChatType.Equipment:
                {
                    if( isGameManager)
                        break;
                    ChatPacket_Equipment push = UtilFunc.JsonDeserialize<ChatPacket_Equipment>(_ChatInfo.json_data);
                    InventoryEquipmentData pushData = push.equipData;

                    EquipGoodsGetType type = push.getType;
                    EquipQuality quality = (EquipQuality)pushData.data.quality;
                    bool isTranscend = pushData.IsTranscend();
                    Color color = ResourceManager.GetEquipQualityColor(quality, isTranscend);
                    EquipTable equip = EquipTableManager.GetData(pushData.dataId);
                    ShopData shop = ShopDataManager.GetData(push.shopDataID);

                    string resultUrlString = string.Format("{0},{1},{2}", ChatType.Equipment.ToString(), push.instanceID.ToString("X"), _ChatInfo.random);

                    // Produces a coloured, underlined, clickable item name inside literal
                    // brackets, for example "[rrggbb][[url=Equipment,1F,r][u]name[/u][/url]][-]".
                    string equipColorText = string.Format("[{0}][[url={1}][u]{2}[/u][/url]][-]", NGUIText.EncodeColor(color), resultUrlString, equip.equipName);
                    string resultMessage = string.Empty;
                    switch (type)
                    {
                        case EquipGoodsGetType.Drop:
                            {
                                // Drops choose among three templates. regionId 2048 takes the
                                // dungeon number, the dimension region takes no numbers, and every
                                // other region takes both the region and dungeon numbers.
                                DungeonData dungeon = DungeonDataManager.GetData(push.getDungeonID);
                                if( dungeon.regionId == 2048 )
                                {
                                    resultMessage = string.Format(GetChatMessageAsTabType(tabIndex, ClientMessage.ChatGetEquipInLostIsland), from, equipColorText, dungeon.dgNo);
                                }
                                else if( dungeon.regionId == DimensionBreakManager.DimensionRegionId )
                                {
                                    resultMessage = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatGetEquipInDimension ), from, equipColorText );
                                }
                                else
                                {
                                    RegionData region = RegionDataManager.GetData(push.getRegionID);
                                    resultMessage = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatGetEquipInDrop), from, equipColorText, region.regionNo, dungeon.dgNo);
                                }
                            }
                            break;
                        // GachaCash and Gacha share the ChatGetEquipInGacha template and both show
                        // the shop name.
                        case EquipGoodsGetType.GachaCash://Cash를 이용해서 가챠를 통해서 획득
                            resultMessage = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatGetEquipInGacha), from, equipColorText, shop.name);
                            break;
                        case EquipGoodsGetType.Gacha:
                            resultMessage = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatGetEquipInGacha), from, equipColorText, shop.name);
                            break;
                        case EquipGoodsGetType.Smelt:
                            resultMessage = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatGetEquipInSmelt), from, equipColorText);
                            break;
                        case EquipGoodsGetType.Grade:
                            resultMessage = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatGetEquipInGrade), from, equipColorText, pushData.enchantCount);
                            break;
                        case EquipGoodsGetType.Transcend:
                            // Transcend ignores the tab and always uses the single transcend
                            // template with the enchant count.
                            resultMessage = string.Format(StringTableManager.GetString( ClientMessage.ChatGetEquipmentInTranscend ), from, equipColorText, pushData.enchantCount);
                            break;

                        case EquipGoodsGetType.Alchemy:
                            resultMessage = string.Format(GetChatMessageAsTabType(tabIndex, ClientMessage.ChatGetEquipmentInAlchemy), from, equipColorText);
                            break;
                        // An unrecognised acquisition type still sends an empty line to
                        // ChattingManager.
                        default:
                            resultMessage = string.Empty;
                            break;
                    }
                    ChattingManager.instance.UpdateChattingText(resultMessage, _ChatInfo , ChatTabType.None );
                    break;
                }
            // Rebirth converts the creature code from hex before the lookup. When no creature data
            // matches, no line is produced.
            case ChatType.Rebirth:
                {
                    if (isGameManager)
                        break;
                    ChatPacket_Lord push = UtilFunc.JsonDeserialize<ChatPacket_Lord>(_ChatInfo.json_data);

                    CreatureData data = CreatureDataManager.GetData(DataFunc.ConvertHexU32(push.creatureData.crs_code));
                    if (data == null)
                        break;

                    string userData = string.Format("{0},{1},{2}", ChatType.Rebirth.ToString(), _ChatInfo.instanceId.ToString("X"), _ChatInfo.random);
                    string userNameText = string.Format("[url={0}][u]{1}[/u][/url]", userData, from);

                    string resultMessage = string.Empty;
                    resultMessage = string.Format(GetChatMessageAsTabType(tabIndex, ClientMessage.ChatRebith), userNameText, data.name);
                    ChattingManager.instance.UpdateChattingText(resultMessage, _ChatInfo , ChatTabType.None );
                }
                break;
            case ChatType.DungeonClear:
                {
                    if (isGameManager)
                        break;
                    // json_data holds a DungeonType here. Only the two infinity boss types supply
                    // level text; any other type leaves it empty in the formatted line.
                    DungeonType instanceType = UtilFunc.JsonDeserialize<DungeonType>(_ChatInfo.json_data);

                    string userData = string.Format("{0},{1},{2}", ChatType.DungeonClear.ToString(), _ChatInfo.instanceId.ToString("X"), _ChatInfo.random);
                    string userNameText = string.Format("[url={0}][u]{1}[/u][/url]", userData, from);
                    string  resultLevelString = string.Empty;

                    if (instanceType == DungeonType.InfinityNormalBoss)
                    {
                        resultLevelString = StringTableManager.GetString(UIText.InfinityDungeonLevelNormal);
                    }
                    else if (instanceType == DungeonType.InfinityHardBoss)
                    {
                        resultLevelString = StringTableManager.GetString(UIText.InfinityDungeonLevelHard);
                    }

                    string resultString = string.Empty;
                    resultString = string.Format(GetChatMessageAsTabType( tabIndex, ClientMessage.ChatClearInfinityDungeon), userNameText, resultLevelString );
                    ChattingManager.instance.UpdateChattingText(resultString, _ChatInfo , ChatTabType.None );
                }
                break;
            // The level-up text comes from json_data itself, escaped, rather than from a
            // deserialized object.
            case ChatType.CreatureLevelUP:
                {

                    if (isGameManager)
                        break;
                    string data = NGUIText.EscapeSymbols(_ChatInfo.json_data);
                    string userData = string.Format("{0},{1},{2}", ChatType.DungeonClear.ToString(), _ChatInfo.instanceId.ToString("X"), _ChatInfo.random);
                    string userNameText = string.Format("[url={0}][u]{1}[/u][/url]", userData, from);
                    string resultString = string.Empty;
                    resultString = string.Format(GetChatMessageAsTabType(tabIndex, ClientMessage.ChatCretureLevelup), userNameText, data);
                    ChattingManager.instance.UpdateChattingText(resultString, _ChatInfo , ChatTabType.None );
                }
                break;
            // Every guild event shows a public line built from the escaped json_data. An event
            // outside the cases below leaves that line empty.
            case ChatType.GuildEvent:
                {
                    if (isGameManager)
                        break;
                    string resultEventMsg = string.Empty;
                    GuildEvent guildEvent = _ChatInfo.guild_event;
                    string eventData = NGUIText.EscapeSymbols(_ChatInfo.json_data);
                    switch (guildEvent)
                    {
                        case GuildEvent.Built:
                            resultEventMsg = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildBuiltOutnerUser), eventData);
                            // 길드원이 길드 생성시 메시지.
                            if( _ChatInfo.instanceId == LordUserManager.instance.originalLordID)
                            {
                                ChattingManager.instance.UpdateChattingText(string.Format(StringTableManager.GetString(ClientMessage.ChatGuildBuilt), eventData), null, ChatTabType.Guild);
                            }
                            break;
                        // A join request and a master's accept both use the
                        // ChatGuildJoinedByMaster text.
                        case GuildEvent.GuildJoinning:
                            resultEventMsg = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildJoinedByMaster), eventData);
                            break;
                        case GuildEvent.GuildMasterAccept:
                            resultEventMsg = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildJoinedByMaster), eventData);
                            break;
                        case GuildEvent.GuildOut:
                            resultEventMsg = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildOutted), eventData);
                            break;
                        case GuildEvent.GuildMemberEliminating:
                            resultEventMsg = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildEliminating), eventData);
                            break;
                        case GuildEvent.GuildMasterTakeover:
                            resultEventMsg = string.Format(StringTableManager.GetString(ClientMessage.ChatGuildTakeover), eventData);
                            break;
                    }

                    string userData = string.Format("{0},{1},{2}", ChatType.GuildEvent.ToString(), _ChatInfo.instanceId.ToString("X"), _ChatInfo.random);
                    string userNameText = string.Format("[url={0}][u]{1}[/u][/url]", userData, from);
                    string resultString = string.Empty;
                    resultString = resultEventMsg;
                    ChattingManager.instance.UpdateChattingText(resultString, _ChatInfo, ChatTabType.None);
                }
                break;
            // Soul gear links reuse the Equipment tag with the gear's instanceID. If the table
            // lookup fails, the name is left empty rather than skipped. Acquisition types outside
            // the three cases produce an empty line.
            case ChatType.SoulGear:
                {
                    if( isGameManager)
                        break;

                    ChatPacket_SoulGear push = UtilFunc.JsonDeserialize<ChatPacket_SoulGear>(_ChatInfo.json_data);
                    SoulGearGoodsGetType type = push.getType;
                    string resultUrlString = string.Format("{0},{1},{2}", ChatType.Equipment.ToString(), push.instanceID.ToString("X"), _ChatInfo.random);
                    string resultSoulGearName = string.Empty;
                    SoulGearTable soulGear = SoulGearTableManager.GetData(push.dataID);
                    if (soulGear != null)
                    {
                        resultSoulGearName = string.Format("[[url={0}][u]{1}[/u][/url]]", resultUrlString, soulGear.name);
                    }

                    string resultChatMessage = string.Empty;
                    switch (type)
                    {
                        case SoulGearGoodsGetType.SummonSoulGear:
                            {
                                if (tabIndex == ChatTabType.Guild)
                                {
                                    resultChatMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatSoulGearGetGuild), from, resultSoulGearName);
                                }
                                else
                                {
                                    resultChatMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatSoulGearGetCommon), from, resultSoulGearName);
                                }
                            }
                            break;
                        case SoulGearGoodsGetType.GetSummmonItem:
                            {
                                if (tabIndex == ChatTabType.Guild)
                                {
                                    resultChatMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatSoulGearGetSummonItemGuild), from);
                                }
                                else
                                {
                                    resultChatMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatSoulGearGetSummonItemCommon), from);
                                }
                            }
                            break;
                        case SoulGearGoodsGetType.GradeUpSoulGear:
                            {
                                // The grade-up line shows the enchant count taken from the pushed
                                // soul gear data.
                                InventorySoulGearData soulGearData = push.soulGearData;
                                if (tabIndex == ChatTabType.Guild)
                                {
                                    resultChatMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatSoulGearGetGradeGuild), from, resultSoulGearName, soulGearData.enchantCount);
                                }
                                else
                                {
                                    resultChatMessage = string.Format(StringTableManager.GetString(ClientMessage.ChatSoulGearGetGradeCommon), from, resultSoulGearName, soulGearData.enchantCount);
                                }
                            }
                            break;
                    }
                    ChattingManager.instance.UpdateChattingText(resultChatMessage, _ChatInfo, ChatTabType.None );
                }
                break;
        }
    }

    /// <summary>
    /// A rejected send is reported to the chat UI as ChattingFail.
    /// </summary>
    void OnChatFail(Socket socket, Packet packet, params object[] args)
    {
        if (packet.EventName != "sendfail")
            return;

        ChattingManager.instance.ResponseError(ChattingErrorType.ChattingFail);
    }

    /// <summary>
    /// Handles server alerts. If "cmd" or "message" is missing or malformed, the exception is
    /// swallowed, cmd stays FriendPoint and msg stays empty, so a bad alert is treated as a
    /// friend-point notice. The notification cases only raise menu badges; the text they write into
    /// msg is never shown.
    /// </summary>
    void OnChattingAlert(Socket socket, Packet packet, params object[] args)
    {
        if (packet.EventName != "alert")
            return;

        IDictionary<string, object> res = args[0] as IDictionary<string, object>;
        ChattingAlertCMD cmd = ChattingAlertCMD.FriendPoint;
        string msg = string.Empty;
        ChatTabType tabType = ChatTabType.Common;
        try
        {
            cmd = (ChattingAlertCMD)(int.Parse(res["cmd"].ToString()));
            msg = res["message"].ToString();
        }
        catch (Exception) { }

        switch (cmd)
        {
            case ChattingAlertCMD.FriendPoint:
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewFriendPointGet, true);
                msg = string.Format("chatting alert type : {0}", cmd.ToString());
                break;
            case ChattingAlertCMD.Mail:
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewNormalGet, true);
                msg = string.Format("chatting alert type : {0}", cmd.ToString());
                break;
            case ChattingAlertCMD.Event:
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewEventGet, true);
                msg = string.Format("chatting alert type : {0}", cmd.ToString());
                break;
            case ChattingAlertCMD.Reward:
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.MailNewRewardGet, true);
                msg = string.Format("chatting alert type : {0}", cmd.ToString());
                break;
            case ChattingAlertCMD.Friend_Req:
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.FriendMadeNewGet, true);
                msg = string.Format("chatting alert type : {0}", cmd.ToString());
                break;
            case ChattingAlertCMD.Friend_Made:
                EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.FriendNewGet, true);
                msg = string.Format("chatting alert type : {0}", cmd.ToString());
                break;

            // Notice prefixes the server-notice label and posts to the common tab, while Toast
            // shows the same kind of text in a toast window.
            case ChattingAlertCMD.Notice:
                msg = string.Format("[f10e44]{0} {1}[-]", StringTableManager.GetString(UIText.ChattingServerNotice), msg);
                ChattingManager.instance.UpdateChattingText(msg, null, ChatTabType.Common);
                break;
            case ChattingAlertCMD.Toast:
                msg = string.Format("[ff0000]{0} {1}[-]", StringTableManager.GetString(UIText.ChattingServerNotice), msg);
                MessageBoxManager.instance.toastMessageBox.OpenWindow(msg);
                break;
            case ChattingAlertCMD.GuildJoined:
                
                // "data" is a JSON string holding a string dictionary. Each value is stored only
                // if it passes Global.IsValidValue, so a parse failure keeps the earlier temp
                // values. The GuildJoined event is raised either way.
                long guildIdx = -1;
                string guildName = string.Empty;

                try 
                {
                    string data = res["data"].ToString();
                    Dictionary<string, string> resultData = UtilFunc.JsonDeserialize<Dictionary<string, string>>(data);

                    guildIdx = long.Parse(resultData["guild_idx"]);
                    guildName = resultData["guild_name"];
                }
                catch { }

                if (Global.IsValidValue(guildIdx))
                {
                    ChattingManager.instance.guild_idx_temp = guildIdx;
                }

                if (Global.IsValidValue(guildName))
                {
                    ChattingManager.instance.guild_name_temp = guildName;
                }

                EventGenerator.instance.UpdateGuildNoticeEvent(GuildEvent.GuildJoined, null);
                break;
            case ChattingAlertCMD.GuildEliminate:
                EventGenerator.instance.UpdateGuildNoticeEvent(GuildEvent.GuildEliminated, null);
                break;
            case ChattingAlertCMD.GuildTakeOver:
                // Acts only outside visit mode and while the guild lobby is open; otherwise the
                // handler returns. The lobby is closed before the refresh, which reads the guild
                // and lord names current at that moment.
                if ( GUIManager.instance.visitMode != VisitMode.None ||
                    GUIManager.instance.IsOpen(WindowType.GuildLobbyGUI)==false )
                    return;

                GUIManager.instance.CloseWindow(WindowType.GuildLobbyGUI);
                string gName = GuildSystemManager.instance.guilduserinfo.guildName;
                string lName = LordUserManager.instance.lordUser.nickName;

                GuildSystemManager.instance.GuildRefreshForTakeOver(lName, gName);                
                break;
        }
    }

    /// <summary>
    /// True only while a manager exists and its socket reports open.
    /// </summary>
    public bool isReadyChatting()
    { 
        if (chattingClient != null)
            return chattingClient.Socket.IsOpen;
        return false;
    }

    /// <summary>
    /// Auto-connect is off so that every handler is bound before Open runs. If the chat URL fails
    /// to parse, the field is left null and the method returns without reporting anything. The
    /// string "error" event and the library Error type both rebuild the connection through this
    /// method.
    /// </summary>
    public void ChattingConnect()
    {
        SocketOptions option = new SocketOptions();
        option.AutoConnect= false;
        try
        {
            chattingClient = new SocketManager(new Uri( NetworkDefine.urlChatServer), option);
        }
        catch (Exception)
        {
            chattingClient = null;
            return;
        }
        
        chattingClient.Socket.On("connect", OnConnectTryLogin);
        chattingClient.Socket.On("login_ans", OnLoginSuccessTryJoin);
        chattingClient.Socket.On("login_fail", OnLoginFail);

        chattingClient.Socket.On(chatCMDJoinAns[1], OnJoinSuccess);
        chattingClient.Socket.On(chatCMDLeaveAns[1], OnLeave);
        chattingClient.Socket.On(chatCMDChat[1], OnChat);

        chattingClient.Socket.On(chatCMDJoinAns[0], OnJoinSuccess);        
        chattingClient.Socket.On(chatCMDLeaveAns[0], OnLeave);
        chattingClient.Socket.On(chatCMDChat[0], OnChat);

        chattingClient.Socket.On("sendfail", OnChatFail);
        chattingClient.Socket.On("alert", OnChattingAlert);

        #region 버그 핫픽스를 위해 추가
        chattingClient.Socket.On("error", OnError);
        #endregion

        chattingClient.Socket.On(SocketIOEventTypes.Error, OnChattingError);
        chattingClient.Open();
    }

    #region 버그 핫픽스를 위해 추가
    /// <summary>
    /// Handles the "error" event the same way as OnChattingError: close, clear, then reconnect from
    /// scratch.
    /// </summary>
    void OnError(Socket socket, Packet packet, params object[] args)
    {
        if (chattingClient != null)
        {
            chattingClient.Close();
        }
        chattingClient = null;
        ChattingConnect();
    }
    #endregion

    /// <summary>
    /// Sends the credentials as a serialized JSON string argument. The reply arrives as login_ans
    /// or login_fail, and chattingClient must not be null at this point.
    /// </summary>
    void ChattingLogin()
    {
        ChatPacket_Login login = new ChatPacket_Login();
        login.lord_idx = _lordIdx;
        login.access_code = _accessCode;

        string packetJson = UtilFunc.JsonSerialize(login);
        chattingClient.Socket.Emit("login", packetJson);
    }

    /// <summary>
    /// Handlers are removed before Close, so the error handlers cannot start a reconnect for this
    /// manager. The reference is kept, so isReadyChatting reads the closed socket afterwards.
    /// </summary>
    public void ChattingLogout()
    {
        if (chattingClient != null)
        {
            chattingClient.Socket.Off();
            chattingClient.Close();
        }
    }

    /// <summary>
    /// Sends the room number on the guild or common join command. The result comes back through
    /// OnJoinSuccess.
    /// </summary>
    public void ChattingChannelJoin(int channel, ChatTabType type)
    {
        ChatPacket_JoinRoom join = new ChatPacket_JoinRoom();
        join.room_no = channel;

        string packetJson = UtilFunc.JsonSerialize(join);
        if (type == ChatTabType.Guild)
        {
            chattingClient.Socket.Emit(chatCMDJoin[1], packetJson);
        }
        else
        {
            chattingClient.Socket.Emit(chatCMDJoin[0], packetJson);
        }
    }

    /// <summary>
    /// Sends a ChatPacket_JoinRoom with no room set, on the guild or common leave command. The
    /// answer is handled by OnLeave.
    /// </summary>
    public void ChattingChannelLevae(ChatTabType type)
    {
        ChatPacket_JoinRoom leave = new ChatPacket_JoinRoom();
        string packetJson = UtilFunc.JsonSerialize(leave);
        if (type == ChatTabType.Guild)
        {
            chattingClient.Socket.Emit(chatCMDLeave[1], packetJson);
        }
        else
        {
            chattingClient.Socket.Emit(chatCMDLeave[0], packetJson);
        }
    }

    /// <summary>
    /// Mirrors OnChat's decoding. It stamps the tab and guild id on the info, serializes it into
    /// chat_msg, then serializes the outer packet with the sender and the local permission. A guild
    /// message is dropped without notice when the guild system does not allow chatting.
    /// </summary>
    void EmitChat(ChatPacket_ChatInfo chatInfo, string who, ChatTabType chatTabType)
    {
        chatInfo.tab_type = chatTabType;
        chatInfo.guild_idx = GuildSystemManager.instance.guildID;

        string chatJson = UtilFunc.JsonSerialize(chatInfo);

        ChatPacket_Chat _Chat = new ChatPacket_Chat();
        _Chat.chat_msg = chatJson;
        _Chat.from_who = who;
        _Chat.user_permission = LordUserManager.instance.lordUser.userPermission;
        string packetJson = UtilFunc.JsonSerialize(_Chat);

        if (chatTabType == ChatTabType.Guild)
        {
            if (GuildSystemManager.instance.PossibleChatting())
                chattingClient.Socket.Emit(chatCMDChat[1], packetJson);
        }
        else
        {
            chattingClient.Socket.Emit(chatCMDChat[0], packetJson);
        }

    }
    #endregion
}
