/*
 * Exercises account flows through the real title and lobby screens: NPA restore with Facebook or
 * Google Play, switching to a linked account, logout, unregistering, changing the time zone and
 * linking an account from the options. StartGame boots GameApp on the default replies and shipped
 * tables and waits for the title, and LogIn goes on to the lobby by typing Start. Sent lists the
 * CMD of each packet the server received, in order, and tests search it for what went out or did
 * not.
 */
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class AccountTests : NetworkTest
{
    void StartGame()
    {
        // Default replies are copied into the test's replies folder, overwriting files of the same
        // name, before GameApp starts.
        foreach (var file in Directory.GetFiles(GameServer.Server.DefaultRepliesFolder))
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)), true);
        CopyShipped("datatable");
        new GameObject("GameApp").AddComponent<GameApp>();
        Assert.True(RunUntil(() => GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.Title)));
    }

    void LogIn()
    {
        StartGame();
        Type("Start");
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.MainLobby), 20));
    }

    /// <summary>The NPA login an earlier session kept on the device.</summary>
    static void KeepNpaLogin()
    {
        PlayerPrefs.SetString("npsn", "555");
        PlayerPrefs.SetString("npToken", "np-token");
        PlayerPrefs.SetString("npaCode", "CODE55");
    }

    string[] Sent() { return server.ReceivedPackets().Select(p => p["CMD"].ToString()).ToArray(); }

    bool BackOnTheTitle()
    {
        // Both the scene type and the open title window are required, so a return that is only
        // half done does not pass.
        return GameApp.instance.gameSceneType == GameApp.GameSceneType.Title && GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.Title);
    }

    [Fact]
    public void RestoreWithSignInsThatAnswerNotSignedInBringsTheTitleButtonsBackAndSendsNothing()
    {
        StartGame();
        KeepNpaLogin();
        // Each pass disables Start again through OpenWaitGoLobby, so the second button is checked
        // from the same state as the first.
        foreach (var button in new[] { "Facebook", "GooglePlay" })
        {
            GUIManager.instance.GetWindow<TitleGUI>(WindowType.Title).OpenWaitGoLobby();
            GUIManager.instance.OpenWindow(WindowType.AccountRestore);
            Assert.Contains("button: Start [disabled]", Touchscreen.Describe());

            Type(button);

            // With no Facebook token set, typing either sign-in button must close the restore
            // window and enable Start again.
            Assert.False(GUIManager.instance.IsOpen(WindowType.AccountRestore));
            Assert.Contains("button: Start", Touchscreen.Describe());
            Assert.DoesNotContain("Start [disabled]", Touchscreen.Describe());
        }
        // A false RunUntil with a limit of 1 shows that no RESTORE_ACCOUNT went out during that
        // wait.
        Assert.False(RunUntil(() => Sent().Contains("RESTORE_ACCOUNT"), 1));
    }

    [Fact]
    public void RestoreWithAFacebookSignInSendsBothCredentialsAndLogsInToTheRestoredAccount()
    {
        StartGame();
        KeepNpaLogin();
        // The static token is set for this test only and cleared in finally, so later tests start
        // without it.
        FacebookIntegration.accessToken = new AccessToken("fb-user", "fb-token");
        try
        {
            GUIManager.instance.OpenWindow(WindowType.AccountRestore);
            Type("Facebook");

            Assert.True(RunUntil(() => Sent().Contains("LOGIN_ANDROID")));
            var restore = server.ReceivedPackets().Single(p => p["CMD"].ToString() == "RESTORE_ACCOUNT");
            // login_credentials come from the PlayerPrefs that KeepNpaLogin stored, and
            // restore_credentials come from the Facebook token.
            Assert.Equal("555", restore["login_credentials"]["account_id"].ToString());
            Assert.Equal("np-token", restore["login_credentials"]["token"].ToString());
            Assert.Equal((int)LoginType.Facebook, (int)restore["restore_credentials"]["login_type"]);
            Assert.Equal("fb-user", restore["restore_credentials"]["account_id"].ToString());
            Assert.Equal("fb-token", restore["restore_credentials"]["token"].ToString());
        }
        finally
        {
            FacebookIntegration.accessToken = null;
        }
    }

    [Fact]
    public void SwitchAccountAsksWithTheLinkedLordAndLogsOutToTheTitleOnOKOnly()
    {
        // The format fills {0} with the login type, {1} with the nickname and {2} with the level,
        // as the assertion below shows.
        WriteData("Resources/StringTable/English.json", "{ \"UIText.AccountAlreadyLinkedWithInfo\": \"{0} is linked to {1} (level {2}).\" }");
        LogIn();
        var lord = new LordBaseInfo { lord_idx = 9, nick_name = "Kim", lord_level = 12 };
        var switchAccount = new SwitchAccountStrategy(lord, new LoginCredentials(LoginType.Facebook, "fb-user"));

        switchAccount.Start();
        Assert.Contains("Facebook is linked to Kim (level 12).", Touchscreen.Describe());
        // Cancel must not log out, and the same strategy is then started again for the OK path.
        Type("Cancel");
        Assert.False(RunUntil(() => Sent().Contains("LOGOUT"), 1));

        switchAccount.Start();
        Type("OK");

        Assert.True(RunUntil(BackOnTheTitle));
        Assert.Contains("LOGOUT", Sent());
    }

    [Fact]
    public void LogoutFromTheLobbyLogsOutOfNpaAndTheServerAndReturnsToTheTitle()
    {
        LogIn();

        GameApp.instance.LogOut(LogOutType.UserLogOut);

        Assert.True(RunUntil(BackOnTheTitle));
        Assert.Equal("LOGOUT", Sent().Last());
        Assert.Equal(LogOutType.UserLogOut, GameConfig.instance.logOutType);
    }

    [Fact]
    public void UnregisterSendsItsPacketOnlyAfterNpaAgreedAndReturnsToTheTitle()
    {
        LogIn();
        var siteId = NetworkManager.instance.siteID;
        // failWith makes the next NPA unregister answer NotLoggedIn; it is cleared in finally so
        // it cannot leak into the second call or into other tests.
        NPA.NPAccount.failWith[NPA.NPRequestTypeTag.NPRequestTypeUnregisterService] = (int)NPA.NPErrorCode.NPErrorCodeNotLoggedIn;
        try
        {
            NetworkManager.instance.UnregisterService();
        }
        finally
        {
            NPA.NPAccount.failWith.Clear();
        }

        NetworkManager.instance.UnregisterService();

        Assert.True(RunUntil(BackOnTheTitle));
        // Single fails on zero or several matches, so the failed first call must have sent no
        // UNREGISTER and the second call exactly one.
        var unregister = server.ReceivedPackets().Single(p => p["CMD"].ToString() == "UNREGISTER");
        Assert.Equal(siteId, unregister["site_user_id"].ToString());
    }

    [Fact]
    public void TheTimeZoneChangesToTheNewOffsetOnlyWhenTheServerAgrees()
    {
        var network = StartNetwork();
        UtilFunc.SetGameTimeZoneOffset(0);
        Reply("CHANGE_COUNTRY", "{ \"ERROR\": 103 }");
        network.SendChangeTimeZone(540);
        // Error 103 puts the out-of-service error key on screen, and the offset must stay 0 until
        // the server agrees.
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("ERROR_OUT_OF_SERVICE")));
        Assert.Equal(0, UtilFunc.GetGameTimeZoneOffset());
        Type("OK");

        Reply("CHANGE_COUNTRY", "{}");
        network.SendChangeTimeZone(540);

        Assert.True(RunUntil(() => UtilFunc.GetGameTimeZoneOffset() == 540));
        // The static private field is reset to null through reflection so that the 540 offset does
        // not carry into later tests.
        typeof(UtilFunc).GetField("_gameTimeZoneOffset", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
    }

    [Fact]
    public void TheAccountLinkReturnsToATitleOfferingTheLoginTypesAndTheRestoreWindow()
    {
        LogIn();
        GUIManager.instance.OpenWindow(WindowType.Option);
        // One frame runs between opening the options window and typing its Misc tab.
        UnityEngine.Player.Frame();
        Type("Misc");

        Type("AccountLink");

        Assert.True(RunUntil(() => BackOnTheTitle() && GUIManager.instance.IsOpen(WindowType.AccountRestore)));
        Assert.False(GameConfig.instance.isConnectAccoutnAtTitle);
        Assert.DoesNotContain("button: Start", Touchscreen.Describe());
        // While the restore window is open, the login buttons are shown disabled and Start is
        // gone.
        Assert.Contains("button: LoginGoogle [disabled]", Touchscreen.Describe());
        Type("Close");
        Assert.DoesNotContain("[disabled]", Touchscreen.Describe());
        int sent = Sent().Length;

        Type("LoginGoogle");

        Assert.Contains("button: LoginGuest", Touchscreen.Describe());
        Assert.DoesNotContain("[disabled]", Touchscreen.Describe());
        // Typing LoginGoogle switches the title to the login choices without sending any packet.
        Assert.False(RunUntil(() => Sent().Length > sent, 1));
    }
}
