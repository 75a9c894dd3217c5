/*
 * Drives the full login from the title screen against the replies the server ships. StartGame
 * copies those replies into this test's folder and copies the shipped data tables. It then creates
 * GameApp and waits for the Title window. Tests press Start with Type and wait, up to 20 seconds
 * on the longer paths, for the lobby or an alarm.
 */
using System.IO;
using Xunit;

public class LoginTests : NetworkTest
{
    /// <summary>The game as Main starts it, against the replies the server stand-in ships.</summary>
    void StartGame()
    {
        foreach (var file in Directory.GetFiles(GameServer.Server.DefaultRepliesFolder))
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)), true);
        CopyShipped("datatable");
        new UnityEngine.GameObject("GameApp").AddComponent<GameApp>();
        Assert.True(RunUntil(() => GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.Title)));
    }

    [Fact]
    public void TheTitlesLoginButtonLogsInAndTheLobbyOpensWithTheLordsDataAndTheChatJoinsItsChannel()
    {
        // StartGame here copies no string tables, so the test writes the one entry it checks; {0}
        // is expected to receive channel 1.
        WriteData("Resources/StringTable/English.json", "{ \"UIText.ChattingChannelJoin\": \"Channel {0} joined.\" }");
        StartGame();
        // Written after StartGame, whose copy overwrites files of the same name. The cleared
        // dungeon code 101010 is expected to make region 0x101 the last region.
        Reply("GET_CLEAR_STAGE", "{ \"clear_stage_info\": [ { \"dg_code\": \"101010\", \"clear_cnt\": 1, \"score\": 3 } ] }");

        Type("Start");

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.MainLobby), 20));
        Assert.Equal(GameApp.GameSceneType.Lobby, GameApp.instance.gameSceneType);
        Assert.Equal(0x101, DungeonManager.instance.lastRegionId);
        Assert.Equal("Tester", LordUserManager.instance.lordUser.nickName);
        // No packet lock is expected to remain once the lobby is open.
        Assert.False(PacketLockManager.instance.isAllPacketLock);
        Assert.Equal(2, DungeonDataManager.instance.data.Length);
        Assert.True(RunUntil(() => ChattingManager.instance.GetChattingLines(ChatTabType.Common).Count > 0));
        Assert.Equal("Channel 1 joined.", ChattingManager.instance.GetChattingLines(ChatTabType.Common)[0].text);
    }

    [Fact]
    public void StoredCredentialsLogInWithoutSigningInAgain()
    {
        // With these stored values, the first packet is expected to be LOGIN_ANDROID carrying the
        // stored user id and token.
        UnityEngine.PlayerPrefs.SetString("npsn", "stored-user");
        UnityEngine.PlayerPrefs.SetString("npToken", "stored-token");
        UnityEngine.PlayerPrefs.SetString("npaCode", "stored-code");
        StartGame();

        Type("Start");

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.MainLobby), 20));
        var login = server.ReceivedPackets()[0];
        Assert.Equal("LOGIN_ANDROID", login["CMD"].ToString());
        Assert.Equal("stored-user", login["site_user_id"].ToString());
        Assert.Equal("stored-token", login["npa_token"].ToString());
    }

    [Fact]
    public void ARefusedLoginShowsItsAlarmAndStaysOnTheTitle()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_OUT_OF_SERVICE\": \"The server is resting.\" }");
        StartGame();
        // The test expects this ERROR code to be shown with ERROR_OUT_OF_SERVICE's text.
        Reply("LOGIN_ANDROID", "{ \"ERROR\": 103 }");

        Type("Start");

        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("The server is resting.")));
        Assert.Equal(GameApp.GameSceneType.Title, GameApp.instance.gameSceneType);
        Type("OK");
        Type("Start");
        // Two packets in all: the refused login and the retry. Dismissing the alarm is expected to
        // leave Start usable.
        Assert.True(RunUntil(() => server.ReceivedPackets().Length == 2));
    }

    [Fact]
    public void TheLoginAsksForTheMailCountsOnceTheLobbyOpens()
    {
        StartGame();
        // m_kind 1 is expected to land in the MailKind.Mail box.
        Reply("GET_MAIL_INFO", "{ \"mail_count_list\": [ { \"m_kind\": 1, \"mail_count\": 3, \"expire_date\": \"2099-01-01T00:00:00Z\" } ] }");

        Type("Start");

        Assert.True(RunUntil(() => MailManager.instance.GetMailBox(MailKind.Mail).totalMailCount == 3, 20));
        Assert.True(GUIManager.instance.IsOpen(WindowType.MainLobby));
    }
}
