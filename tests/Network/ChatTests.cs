/*
 * Tests the chat over a WebSocket: NetworkManager connects to the chat server, logs in, joins a
 * channel or the guild chat and exchanges lines with Peer, a second client. Lines come back from
 * ChattingManager with their markup, so the assertions compare whole formatted strings. Events
 * travel as JSON arrays holding an event name followed by its data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

public class ChatTests : NetworkTest
{
    /// <summary>Another lord in the chat: a plain WebSocket client of the server stand-in.</summary>
    sealed class Peer : IDisposable
    {
        readonly ClientWebSocket ws = new ClientWebSocket();

        /// <summary>
        /// Replaces the first four characters of the server URL with "ws" and appends "chat", so an
        /// http base address becomes the chat WebSocket address.
        /// </summary>
        public Peer(string url) { ws.ConnectAsync(new Uri("ws" + url.Substring(4) + "chat"), CancellationToken.None).Wait(); }

        public void Emit(string eventName, object data)
        {
            // Sends [eventName, data] as one complete text frame and blocks until it has gone.
            var bytes = Encoding.UTF8.GetBytes(new JArray(eventName, JToken.FromObject(data)).ToString());
            ws.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        /// <summary>
        /// Reads one message into an 8192-byte buffer and gives up after 10000 ms, so a message
        /// must fit in that single receive to be parsed.
        /// </summary>
        public async Task<JArray> Next()
        {
            var buffer = new byte[8192];
            var r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), new CancellationTokenSource(10000).Token);
            return JArray.Parse(Encoding.UTF8.GetString(buffer, 0, r.Count));
        }

        public void Say(long lordIdx, string text)
        {
            // The inner message is itself JSON, serialized to a string and carried in chat_msg of
            // the outer event.
            var info = new { type = 0, tab_type = 0, instanceId = lordIdx, random = "7", chat_msg = text };
            Emit("chat", new { from_who = "Other", chat_msg = JToken.FromObject(info).ToString(), user_permission = 0 });
        }

        public void Dispose() { ws.Abort(); ws.Dispose(); }
    }

    /// <summary>
    /// Writes the chat strings, sets the lord's name and id 1001, and connects; with signedIn
    /// false, no auth is set before connecting.
    /// </summary>
    NetworkManager StartChat(bool signedIn = true)
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.ChattingChannelJoin\": \"Channel {0} joined.\", \"UIText.ChattingGuildJoin\": \"Guild chat joined.\", " +
            "\"UIText.ChattingCommonTitle\": \"[All] \", \"UIText.ChattingGuildTItle\": \"[Guild] \", \"ClientMessage.ChatGetEquipInSmelt\": \"{0} smelted {1}.\" }");
        var network = StartNetwork();
        LordUserManager.instance.lordUser.nickName = "Tester";
        LordUserManager.instance.myLordData.lordID = 1001;
        if (signedIn) network.SetAuth(1001, "code");
        network.ChattingConnect();
        return network;
    }

    static List<string> Lines(ChatTabType tab)
    {
        return ChattingManager.instance.GetChattingLines(tab).Select(l => l.text).ToList();
    }

    [Fact]
    public void TheChatLogsInAndJoinsTheChannelTheServerGives()
    {
        var network = StartChat();

        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Count > 0));
        Assert.Equal(new[] { "Channel 1 joined." }, Lines(ChatTabType.Common));
        Assert.Equal(1, GameConfig.instance.chattingChannel);
        Assert.True(network.isReadyChatting());
    }

    [Fact]
    public void ALordsLineReachesTheOtherAndTheOthersLineIsShownFormatted()
    {
        var network = StartChat();
        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Count == 1));
        using var peer = new Peer(server.Url);
        peer.Emit("login", new { lord_idx = 2002, access_code = "other" });
        // The server must answer the peer's login with login_ans before the peer's chat can be
        // heard.
        Assert.Equal("login_ans", (string)peer.Next().Result[0]);

        network.ChattingSendText("hi there", ChatTabType.Common);
        var heard = peer.Next().Result;
        Assert.Equal("Tester", (string)heard[1]["from_who"]);
        // chat_msg arrives as a JSON string, so it is parsed a second time to reach the text.
        Assert.Equal("hi there", (string)JObject.Parse((string)heard[1]["chat_msg"])["chat_msg"]);

        peer.Say(2002, "hello");
        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Any(l => l.EndsWith("hello"))));
        // 7D2 is lord 2002 in hex, and 7 is the random value that Peer.Say sends.
        Assert.Contains("[url=Message,7D2,7][f2d2a0][All] [u]Other[/u][-] [/url] : hello", Lines(ChatTabType.Common));
    }

    [Fact]
    public void AGuildMemberJoinsTheGuildChatSpeaksThereAndLeaves()
    {
        // Lord 1001 is made master of guild 55 before connecting, so the connect also joins the
        // guild chat.
        GuildSystemManager.instance.SetMyGuildInfo(new GuildInfo { guild_idx = 55, master_lord_idx = 1001 }, new List<GuildMemberInfo>());
        var network = StartChat();
        Assert.True(RunUntil(() => Lines(ChatTabType.Guild).Count == 1));
        Assert.Equal("Guild chat joined.", Lines(ChatTabType.Guild)[0]);
        Assert.True(GuildSystemManager.instance.isConnectedGuildChat);

        network.ChattingSendText("for the guild", ChatTabType.Guild);

        Assert.True(RunUntil(() => Lines(ChatTabType.Guild).Count == 2));
        Assert.EndsWith("[7cff77][Guild] Tester[-][/url] : [a285ff]for the guild[-]", Lines(ChatTabType.Guild)[1]);
        network.ChattingChannelLevae(ChatTabType.Guild);
        Assert.True(RunUntil(() => !GuildSystemManager.instance.isConnectedGuildChat));
        // After leaving, the guild chat flag goes false and PossibleChatting reports false.
        Assert.False(GuildSystemManager.instance.PossibleChatting());
    }

    [Fact]
    public void AnEquipmentLineShowsThePieceByItsTableName()
    {
        // Quality 5 must show in the Legend quality color, which the assertion below computes.
        WriteTable("equiptable", new[] { new { _equipId = 0x50, _equipName = "Storm Blade", _quality = 5 } });
        var network = StartChat();
        Assert.True(RunUntil(() => network.isReadyChatting() && Lines(ChatTabType.Common).Count == 1));

        network.ChattingSendEquipment(new InventoryEquipmentData { instanceId = 0x309, dataId = 0x50 }, EquipGoodsGetType.Smelt);

        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Count == 2));
        var line = ChattingManager.instance.GetChattingLines(ChatTabType.Common)[1];
        var color = NGUIText.EncodeColor(ResourceManager.GetEquipQualityColor(EquipQuality.Legend, false));
        // Instance id 0x309 appears in hex as 309, and the random part is read from the line
        // itself.
        Assert.Equal("Tester smelted [" + color + "][[url=Equipment,309," + line.chatInfo.random + "][u]Storm Blade[/u][/url]][-].", line.text);
    }

    [Fact]
    public void AFailedLoginIsTriedAgainAfterItsWait()
    {
        var network = StartChat(signedIn: false);
        // Without auth the first login fails and ServerConnectFail is shown.
        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Contains("ServerConnectFail")));
        float failedAt = UnityEngine.Time.time;
        network.SetAuth(1001, "code");

        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Contains("Channel 1 joined.")));
        // The retry may come only after at least 8 seconds of game time have passed since the
        // failure.
        Assert.True(UnityEngine.Time.time - failedAt >= 8f);
    }

    [Fact]
    public void AnErrorReconnects()
    {
        NetworkManager network;
        using (var first = new GameServer.Server())
        {
            // The first chat goes to a separate server, and the URL is switched to the main server
            // before that server is disposed at the end of the using block.
            NetworkDefine.urlChatServer = first.Url + "chat";
            network = StartChat();
            Assert.True(RunUntil(() => Lines(ChatTabType.Common).Count == 1));
            NetworkDefine.urlChatServer = server.Url + "chat";
        }

        // A second join line shows that the client reconnected to the new URL after the first
        // server went away.
        Assert.True(RunUntil(() => Lines(ChatTabType.Common).Count == 2));
        Assert.True(network.isReadyChatting());
    }
}
