/*
 * Checks the package popups and the purchase flow against written shop tables and a scripted
 * server. StartPackages writes strings, four packages in groups 7 and 8 built from two plain
 * products, and store product ids for two of them. It then starts the network in the lobby, runs
 * one frame, and registers three popups: two for group 7 and one for group 8. The tests show a
 * popup through PackageShopManager and read the screen text or window rows. The first two cover
 * the contents shown and the reuse of rows between groups. The last walks the limit check, the age
 * question and the confirmation before the buy request reaches the server.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PackageShopTests : NetworkTest
{
    void StartPackages()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.StatInteger\": \"{0}\", \"UIText.OK\": \"OK\", \"ClientMessage.PurchaseLimitOverDaily\": \"Sold out today.\", "
            + "\"UIText.AgeLimitGuide\": \"How old are you?\", \"ShopPopupMessage.BuyItem\": \"Buy {0}?\" }");
        // Starter alone has a purchase limit, type 1 with one purchase allowed. The others use
        // 255.
        WriteTable("shopdata", new object[] {
            new { _shopId = 0x300001, _category = 7, _packageId = 1, _packageGroupid = 7, _cashPrice = 5, _purchaselimittype = 1, _purchasecountperlimit = 1, _name = "Starter" },
            new { _shopId = 0x300002, _category = 7, _packageId = 2, _packageGroupid = 7, _cashPrice = 10, _purchaselimittype = 255, _name = "Hero pack" },
            new { _shopId = 0x300003, _category = 7, _packageId = 2, _packageGroupid = 8, _cashPrice = 10, _purchaselimittype = 255, _name = "Jewel pack" },
            new { _shopId = 0x300004, _category = 7, _packageId = 1, _packageGroupid = 8, _cashPrice = 5, _purchaselimittype = 255, _name = "Gold pack" },
            new { _shopId = 0x100001, _category = 1, _name = "Jewels" }, new { _shopId = 0x100002, _category = 2, _name = "Gold" } });
        // Package 1 holds 100 jewels plus 10 bonus and 5000 gold. Package 2 holds 300 jewels plus
        // 30 bonus.
        WriteTable("packagedata", new[] { new { package_id = 1, shop_code = "100001", item_count = 100, bonus_count = 10 },
            new { package_id = 1, shop_code = "100002", item_count = 5000, bonus_count = 0 }, new { package_id = 2, shop_code = "100001", item_count = 300, bonus_count = 30 } });
        WriteTable("productcodegoogle", new[] { new { _productId = "pkg_starter", _shopId = 0x300001 }, new { _productId = "pkg_hero", _shopId = 0x300002 } });
        StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        UnityEngine.Player.Frame();
        // Popups 70 and 71 both show group 7, in the triple and new-triple layouts, and popup 72
        // shows group 8 in the triple layout.
        PackagePopUpTableManager.instance.SetPackagePopupData(new List<ShopPackagePopupInfo> {
            new ShopPackagePopupInfo { popup_id = 70, package_group_id = 7, popup_type = (int)PackageShopPopupType.Triple },
            new ShopPackagePopupInfo { popup_id = 71, package_group_id = 7, popup_type = (int)PackageShopPopupType.NewTriple },
            new ShopPackagePopupInfo { popup_id = 72, package_group_id = 8, popup_type = (int)PackageShopPopupType.Triple } });
    }

    [Fact]
    public void TheNewAndTheEmbeddedWindowsShowTheGroupsPackages()
    {
        StartPackages();
        PackageShopManager.instance.ShowPopup(PackagePopUpTableManager.GetDataWithPopupId(70));
        var screen = Touchscreen.Describe();
        Assert.Contains("Starter", screen);
        Assert.Contains("Hero pack", screen);
        // Starter's jewels appear as 110, the 100 items plus the 10 bonus.
        Assert.Contains("110", screen);
        Assert.Contains("5000", screen);
        // Group 7 has only two packages, so the third row stays hidden.
        Assert.False(GUIManager.instance.GetWindow(WindowType.PackageShopTripleGUI).transform.Find("Row2").gameObject.activeSelf);

        // The triple window is closed before the new-triple popup for the same group is shown.
        GUIManager.instance.CloseWindow(WindowType.PackageShopTripleGUI);
        PackageShopManager.instance.ShowPopup(PackagePopUpTableManager.GetDataWithPopupId(71));
        var rows = GUIManager.instance.GetWindow(WindowType.PackageShopNewGUI).GetComponentsInChildren<PackageShopNewListItem>(false);
        Assert.Equal(2, rows.Length);
        screen = Touchscreen.Describe();
        Assert.Contains("Hero pack", screen);
        Assert.Contains("label: 5100", screen);
        Assert.Contains("label: 300", screen);
    }

    [Fact]
    public void ARowReusedForALargerPackageShowsAllItsItems()
    {
        StartPackages();
        PackageShopManager.instance.ShowPopup(PackagePopUpTableManager.GetDataWithPopupId(70));
        GUIManager.instance.CloseWindow(WindowType.PackageShopTripleGUI);

        // Group 8 puts the one-item Jewel pack first and the two-item Gold pack second. The second
        // row held the one-item Hero pack before, so its gold line must now appear.
        PackageShopManager.instance.ShowPopup(PackagePopUpTableManager.GetDataWithPopupId(72));
        var screen = Touchscreen.Describe();
        Assert.Contains("Gold pack", screen);
        Assert.Contains("5000", screen);
    }

    [Fact]
    public void BuyingAPackageChecksTheLimitAndTheAgeAsksAndAsksTheServer()
    {
        StartPackages();
        // Starter's one daily purchase is already used.
        LimitCountManager.instance.AddLimitCount(new LimitCountInfo(LimitCountType.ShopPurchaseCount, LimitCountPeriodType.Daily, 0x300001) { usedCount = 1 });
        PackageShopManager.instance.ShowPopup(PackagePopUpTableManager.GetDataWithPopupId(70));

        Type("Buy0");
        Assert.Contains("Sold out today.", Touchscreen.Describe());
        // The sold-out message ends the attempt before the age check.
        Assert.False(GUIManager.instance.IsOpen(WindowType.CheckAgeLimit));
        Type("OK");

        Type("Buy1");
        Assert.Contains("How old are you?", Touchscreen.Describe());
        Type("OK");
        Assert.Contains("Buy Hero pack?", Touchscreen.Describe());
        Type("OK");
        // The wait must end with exactly one packet: the refused Starter attempt sent none, and
        // the Hero pack sent none before its confirmation.
        Assert.True(RunUntil(() => server.ReceivedPackets().Length == 1));
        Assert.Equal("SHOP_ENABLE_BUY", server.ReceivedPackets()[0]["CMD"].ToString());
        // The request names the Hero pack's shop code.
        Assert.Equal("300002", server.ReceivedPackets()[0]["shop_code"].ToString());
    }
}
