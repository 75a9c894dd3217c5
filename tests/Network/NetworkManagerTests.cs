/*
 * Checks the NetworkManager's request cycle against the server. The cases are a reply applied to
 * the lord data, an ERROR reply taking the error path with its alarm, a timeout that keeps the
 * packet and resends it on confirm, and the keep-alive stopping on maintenance. Each test writes
 * the string table entry its alarm uses, so the assertions read the displayed text.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

public class NetworkManagerTests : NetworkTest
{
    [Fact]
    public void GetMyInfoPutsTheLordFromTheReplyIntoTheLordManager()
    {
        // nick_name, lord_level and line are expected in the lord manager, with line stored as
        // myWord.
        Reply("GET_MY_INFO", "{ \"my_info\": { \"lord_idx\": 77, \"lord_level\": 12, \"nick_name\": \"Kim\", \"gold\": 3500 }, \"line\": \"Hi there\", " +
            "\"total_tier_info\": { \"month_tier\": 0, \"total_tier\": 0 }, \"gene_list\": [], \"daily_count\": [], \"shop_buy_count_list\": [], \"alchemy\": [] }");
        var network = StartNetwork();

        network.SendGetMyInfo();

        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.nickName == "Kim"));
        Assert.Equal(12, LordUserManager.instance.lordData.lordLevel);
        Assert.Equal("Hi there", LordUserManager.instance.lordUser.myWord);
        Assert.Equal("GET_MY_INFO", server.ReceivedPackets()[0]["CMD"].ToString());
    }

    [Fact]
    public void AnErrorCodeTakesTheHandlersErrorPathAndShowsItsAlarm()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_OUT_OF_SERVICE\": \"The server is resting.\" }");
        // The reply carries ERROR and a my_info anyway. The nickname must stay unapplied, so ERROR
        // is expected to skip the success handling entirely.
        Reply("GET_MY_INFO", "{ \"ERROR\": 103, \"my_info\": { \"nick_name\": \"Kim\" } }");
        var network = StartNetwork();

        network.SendGetMyInfo();

        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("The server is resting.")));
        Assert.NotEqual("Kim", LordUserManager.instance.lordUser.nickName);
    }

    [Fact]
    public void NoReplyInTimeAnswersNotConnectedAndTheKeptPacketIsSentAgainOnConfirm()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_NOT_CONNECTED_NETWORK\": \"No network.\" }");
        Reply("GET_MAIL_INFO", "{ \"mail_count_list\": [ { \"m_kind\": 0, \"mail_count\": 4, \"expire_date\": \"2099-01-01T00:00:00Z\" } ] }");
        // Port 0 lets the OS pick a free port. Nothing reads from this listener or answers, so the
        // request can only time out.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            var network = StartNetwork();
            // Pointed at the silent listener with a one second timeout, so the test doesn't wait
            // the 600 seconds NetworkTest sets.
            NetworkDefine.urlGameServer = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/game";
            NetworkDefine.PacketTimeOutSecond = 1f;

            network.SendGetMailInfoOnLogin();

            Assert.True(RunUntil(() => Touchscreen.Describe().Contains("No network.")));
            // The timed-out packet is expected to be kept for resending under its command name.
            Assert.True(network.IsResendPacket("GET_MAIL_INFO"));
            // Restored before confirming, so the resend on OK reaches the server and gets its mail
            // reply of kind 0 with count 4.
            NetworkDefine.urlGameServer = server.Url + "game";
            Type("OK");

            Assert.True(RunUntil(() => MailManager.instance.GetMailBox((MailKind)0).totalMailCount == 4));
            Assert.False(network.IsResendPacket("GET_MAIL_INFO"));
        }
        finally
        {
            // Stopped even when an assertion above fails.
            silent.Stop();
        }
    }

    [Fact]
    public void TheKeepAliveStopsAndTellsOfTheMaintenanceWhenTheServerIsUnderConstruction()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_UNDER_CONSTRUCTION\": \"Maintenance until noon.\" }");
        var network = StartNetwork();
        network.isEnableLivePacket = true;
        // No LIVE reply is written yet. This first send only checks that one packet arrives and
        // that the keep-alive stays enabled.
        network.SendLive();
        Assert.True(RunUntil(() => server.ReceivedPackets().Length == 1));
        Assert.True(network.isEnableLivePacket);

        // This ERROR code is expected to show ERROR_UNDER_CONSTRUCTION's text and turn
        // isEnableLivePacket off.
        Reply("LIVE", "{ \"ERROR\": 102 }");
        network.SendLive();

        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("Maintenance until noon.")));
        Assert.False(network.isEnableLivePacket);
        // With the keep-alive off, this send should not reach the server. After five frames the
        // count stays at the two earlier packets.
        network.SendLive();
        Frames(5);
        Assert.Equal(2, server.ReceivedPackets().Length);
    }
}
