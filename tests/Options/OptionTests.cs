/*
 * Opens the option window the way the game does, picks a tab, taps its buttons by name and reads
 * the screen back through Touchscreen.Describe. The tests then check the stored config values, the
 * packets the test server received, and which windows are open. Some tests only start the network;
 * others log in through the title screen with the default replies, because their flow ends by
 * going back to the title.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The option window and its popups, opened as the game opens them and tapped.</summary>
public class OptionTests : NetworkTest
{
    /// <summary>
    /// The off or alternate choice of each general toggle, tapped in this order and expected to
    /// show on after the window is reopened.
    /// </summary>
    static readonly string[] chosen = { "BGMOff", "EffectOff", "ShakeOff", "DungeonUIRight", "QualityLow", "FrameMiddle" };

    void OpenOptions(string tab)
    {
        GUIManager.instance.OpenWindow(WindowType.Option);
        UnityEngine.Player.Frame();
        Type(tab);
    }

    /// <summary>Whether the screen shows the toggle on.</summary>
    static bool IsOn(string toggle)
    {
        // Single throws unless exactly one described line starts with "  button: " plus the name
        // and a blank, so a missing toggle fails the test instead of reading as off; the trailing
        // blank keeps one name from matching a longer name that starts with it.
        return Touchscreen.Describe().Split('\n').Single(l => l.StartsWith("  button: " + toggle + " ")).TrimEnd().EndsWith("[on]");
    }

    void LogIn()
    {
        // Overwrites any reply file of the same name so that each test logs in with the default
        // replies.
        foreach (var file in Directory.GetFiles(GameServer.Server.DefaultRepliesFolder))
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)), true);
        CopyShipped("datatable");
        new GameObject("GameApp").AddComponent<GameApp>();
        Assert.True(RunUntil(() => GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.Title)));
        Type("Start");
        // Logging in may take longer than the default wait, so the lobby gets a limit of 20.
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.MainLobby), 20));
    }

    bool BackOnTheTitle()
    {
        return GameApp.instance.gameSceneType == GameApp.GameSceneType.Title && GUIManager.instance.IsOpen(WindowType.Title);
    }

    /// <summary>
    /// The CMD of each received packet, in the order the server got them.
    /// </summary>
    string[] Sent() { return server.ReceivedPackets().Select(p => p["CMD"].ToString()).ToArray(); }

    [Fact]
    public void GeneralTogglesStoreTheirIndexAndShowItAgainOnReopening()
    {
        StartGUI();
        OpenOptions("General");
        Assert.True(IsOn("BGMOn"));

        foreach (var toggle in chosen)
            Type(toggle);

        var config = GameConfig.instance;
        // The config keeps each toggle's index within its group: the sound and shake Off toggles
        // store 0, DungeonUIRight stores 1, QualityLow 0 and FrameMiddle 1.
        Assert.Equal(new[] { 0, 0, 0, 1, 0, 1 }, new[] { config.optoinSoundBGM, config.optionSoundEffect, config.optionShake,
            config.optionDungeonUI, config.optionGraphicQuality, config.optionGraphicFrame });
        Assert.False(IsOn("BGMOn"));

        Type("Close");
        Assert.False(GUIManager.instance.IsOpen(WindowType.Option));
        OpenOptions("General");
        // Reopening has to read the stored indexes back, so every chosen toggle shows on and the
        // default ones do not.
        Assert.All(chosen, toggle => Assert.True(IsOn(toggle)));
        Assert.False(IsOn("QualityHigh"));
    }

    [Fact]
    public void PushTogglesChangeThePlatformOptionsAndTheRemotePushGoesThroughNpa()
    {
        StartNetwork();
        OpenOptions("Notification");
        // The country is set after the window opens, before any push toggle is tapped.
        GameConfig.instance.country = VALRITOCountry.Korea;

        Type("LabOff");
        Type("ExpeditionOff");
        Assert.Equal(0, GameConfig.instance.nativePlatformOption.optionPushLab);
        Assert.Equal(0, GameConfig.instance.nativePlatformOption.optionPushExpedition);
        // Turning off the lab and expedition pushes leaves remote push at 1, and no disagree
        // notice is shown.
        Assert.Equal(1, GameConfig.instance.nativePlatformOption.optionRemotePush);
        Assert.DoesNotContain("OptionNotifyDisagree", Touchscreen.Describe());

        Type("NoticeOff");
        Assert.Equal(0, GameConfig.instance.nativePlatformOption.optionRemotePush);
        Assert.Contains("label: OptionNotifyDisagree", Touchscreen.Describe());
        // Load reads the stored platform options back, so the lab push change is checked as saved,
        // not only as held in memory.
        Assert.Equal(0, NativePlatformOption.Load().optionPushLab);
    }

    [Fact]
    public void SupportButtonsOpenTheirPagesFromTheSettings()
    {
        CopyShipped("Resources/IXMERO");
        StartNetwork();
        OpenOptions("Support");

        // Select is lazy: the buttons are tapped only when ToArray enumerates, in the array's
        // order, and each openedURL is read right after its own tap.
        var opened = new[] { "CustomerService", "TermsOfService", "Privacy", "UsefulTips" }.Select(button =>
        {
            Type(button);
            return Application.openedURL;
        });

        Assert.Equal(new[] { "http://127.0.0.1:18080/support", "http://127.0.0.1:18080/terms", "http://127.0.0.1:18080/privacy",
            "http://127.0.0.1:18080/tips" }, opened.ToArray());
    }

    [Fact]
    public void LogoutOfALinkedAccountAsksAndReturnsToTheTitle()
    {
        LogIn();
        // A Facebook login makes the account a linked one, which is the case this logout
        // confirmation is for.
        GameConfig.npaLoginType = NPA.NPLoginType.NPLoginTypeFacebook;

        OpenOptions("Misc");
        Type("Logout");
        Assert.Contains("label: ConfirmLogout", Touchscreen.Describe());
        Type("OK");

        Assert.True(RunUntil(BackOnTheTitle));
        // LOGOUT must be the last packet sent before the title shows again.
        Assert.Equal("LOGOUT", Sent().Last());
    }

    [Fact]
    public void WithdrawAsksTwiceAndSendsTheUnregisterOnlyForTheCheckWord()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.WithdrawCheckWord\": \"DELETE\" }");
        StartNetwork();
        OpenOptions("Misc");

        // The lowercase word does not match the check word "DELETE", so the first pass expects the
        // wrong-input notice and no UNREGISTER; the second pass breaks right after its OK.
        foreach (var word in new[] { "delete", "DELETE" })
        {
            Type("Withdraw");
            Assert.Contains("label: DropOutAccountGuest", Touchscreen.Describe());
            Type("OK");
            Assert.Contains("label: WithdrawMakeSure", Touchscreen.Describe());
            Type("Input=" + word);
            Type("OK");
            if (word != "delete") break;
            Assert.Contains("label: WithdrawWrongInputConfirmText", Touchscreen.Describe());
            Type("OK");
            Assert.False(RunUntil(() => Sent().Contains("UNREGISTER"), 0.5));
        }

        Assert.True(RunUntil(() => Sent().Contains("UNREGISTER")));
        // This overload of Single checks that UNREGISTER appears exactly once, so the wrong word
        // sent nothing.
        Assert.Single(Sent(), "UNREGISTER");
    }

    [Fact]
    public void TheCouponPopupSendsItsCode()
    {
        // The queued reply lets the coupon popup close once the server answers.
        Reply("USE_COUPON", "{ \"coupon_id\": \"\", \"shop_code\": \"0\" }");
        StartNetwork();
        OpenOptions("Misc");

        Type("Coupon");
        Assert.True(GUIManager.instance.IsOpen(WindowType.CouponGUI));
        Type("CouponCode=SPRING-2024");
        Type("CouponOK");

        Assert.True(RunUntil(() => !GUIManager.instance.IsOpen(WindowType.CouponGUI)));
        var coupon = server.ReceivedPackets().Single(p => p["CMD"].ToString() == "USE_COUPON");
        Assert.Equal("SPRING-2024", coupon["coupon_code"].ToString());
        Assert.Equal((int)CouponType.Normal, (int)coupon["coupon_type"]);
    }

    [Fact]
    public void TheLanguagePopupListsTheEnabledLanguagesAndTheConfirmedOneReloadsTheTables()
    {
        WriteTable("setitemtableEnglish", new[] { new { } });
        WriteTable("setitemtableFrench", new[] { new { }, new { } });
        StartNetwork();
        // The English table has one row and the French table two, so the row count shows which
        // language's tables are loaded.
        Assert.Single(SetItemTableManager.instance.data);
        OpenOptions("Misc");

        Type("ChangeLanguage");
        var rows = Touchscreen.Describe().Split('\n').Where(l => l.StartsWith("  button: Language ")).ToArray();
        // The language buttons must match GameDefs.enabledLanguages one for one and in the same
        // order.
        Assert.Equal(GameDefs.enabledLanguages.Select(language => "  button: Language \"" + language + "\""), rows);

        Type("French");
        Type("LanguageOK");
        // LanguageOK alone does not change the language; only the following OK confirms it.
        Assert.Equal(VALRITOLanguage.English, GameConfig.instance.language);
        Type("OK");

        Assert.Equal(VALRITOLanguage.French, GameConfig.instance.language);
        Assert.False(GUIManager.instance.IsOpen(WindowType.Option));
        // After the confirm, the French table with its two rows is the one loaded.
        Assert.Equal(2, SetItemTableManager.instance.data.Length);
    }

    [Fact]
    public void TheServerPopupSelectsTheConfirmedNodeAndLogsOut()
    {
        LogIn();
        // The node starts at Global so that choosing Asia is a real change.
        GameConfig.instance.serverNode = VALRITOServerNode.Global;
        OpenOptions("Misc");

        Type("ChangeServer");
        Type("Asia");
        Type("ServerOK");
        Assert.Contains("label: ChangeServerNode", Touchscreen.Describe());
        Type("OK");

        // Confirming only reserves the new node and records why the logout happens; serverNode
        // becomes Asia once the title is back.
        Assert.Equal(VALRITOServerNode.Asia, GameConfig.instance.reservedServerNode);
        Assert.Equal(LogOutType.ChangeServerNode, GameConfig.instance.logOutType);
        Assert.True(RunUntil(BackOnTheTitle));
        Assert.Equal(VALRITOServerNode.Asia, GameConfig.instance.serverNode);
    }

    [Fact]
    public void RestorePurchasesFindsNothingBoughtWithTheShippedProductsAndTheBackKeyClosesTheBox()
    {
        CopyShipped("datatable");
        StartNetwork();
        OpenOptions("Misc");

        Type("RestorePurchases");

        // With only the shipped products nothing counts as bought, and the restoration type stays
        // None.
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("label: NotFoundPurchased")));
        Assert.Equal(RestorationPurchaseType.None, InAppPurchaseManager.instance.restorationPurchaseType);

        Type("!back");
        // A frame passes so that the back key's close takes effect before the windows are checked.
        UnityEngine.Player.Frame();
        Assert.False(GUIManager.instance.IsOpen(WindowType.PurchaseRestoration));
        Assert.True(GUIManager.instance.IsOpen(WindowType.Option));
    }
}
