/*
 * Checks the shop screen and its rows in the lobby against a fake server: listing by tab, buying
 * coin items through the count picker, daily limits, refusals for lack of coins, costume rows,
 * promotions and the nickname change. StartLobby writes the strings every test reads, starts the
 * network in the lobby scene and runs a frame. CreateRow builds one widget prefab under the UI
 * anchor so a row can be tested without the shop window. Each test sets the lord's coins or jewels
 * after StartLobby and reads the results from the screen text and the packets sent.
 */
using System.Linq;
using Xunit;

public class ShopScreenTests : NetworkTest
{
    /// <summary>
    /// Message formats for the row labels and notices; the {0}/{1} pair fills the daily limit, used
    /// count first.
    /// </summary>
    const string Texts = "{ \"UIText.StatInteger\": \"{0}\", \"UIText.PurchaseLimitDaily\": \"{0}/{1} today\", \"UIText.OK\": \"OK\", \"UIText.Cancel\": \"Cancel\", "
        + "\"ShopPopupMessage.CompletedItemBuy\": \"You bought {0}.\", \"CostType.Coin\": \"Not enough coins.\" }";

    NetworkManager StartLobby()
    {
        WriteData("Resources/StringTable/English.json", Texts);
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        UnityEngine.Player.Frame();
        return network;
    }

    static T CreateRow<T>(string prefab) where T : UnityEngine.Component
    {
        return ResourceManager.CreateGUIPrefab("Widget/" + prefab, GUIManager.instance.uiAnchor.gameObject).GetComponent<T>();
    }

    [Fact]
    public void TheShopListsTheRowsOfItsTabSwitchesTabAndARowBuys()
    {
        // The list rows use decimal shop ids: 2097409, 2097410 and 3670018 are 0x200101, 0x200102
        // and 0x380002. Rows with _tap 1 are expected under Coin and the _tap 7 row under
        // Recommend.
        Reply("GET_SHOP_LIST", "{ \"is_update\": true, \"shop_list\": [ "
            + "{ \"_shopId\": 2097409, \"_category\": 11, \"_itemCategory\": 18, \"_itemId\": 65537, \"_count\": 10, \"_coinPrice\": 50, \"_tap\": 1, \"_purchaselimittype\": 255, \"_name\": \"Aria genes\" }, "
            + "{ \"_shopId\": 2097410, \"_category\": 11, \"_itemCategory\": 18, \"_itemId\": 65537, \"_coinPrice\": 500, \"_tap\": 1, \"_purchaselimittype\": 255, \"_name\": \"Gene crate\" }, "
            + "{ \"_shopId\": 3670018, \"_category\": 7, \"_tap\": 7, \"_purchaselimittype\": 255, \"_name\": \"Weekend chest\" } ] }");
        // The buy reply names the first row and leaves 50 coins, one purchase at _coinPrice 50.
        Reply("SHOP_BUY", "{ \"shop_code\": \"200101\", \"lord_info\": { \"coin\": 50 } }");
        var network = StartLobby();
        LordUserManager.instance.lordUser.coin = 100;
        GeneDataManager.instance.UpdateGene(new GeneInfo { gene_code = "10001", gene_count = 3 });
        ShopManager.instance.SetOpenUITab(ShopUITabMenu.Coin);
        // The shop window opens from the list reply on the tab set just before.
        network.SendShopDataList();

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.Shop)));
        Assert.Contains("\"Gene crate\"", Touchscreen.Describe());
        Type("Recommend");
        Assert.Contains("button: Buy \"Weekend chest\"", Touchscreen.Describe());
        Assert.DoesNotContain("Aria genes", Touchscreen.Describe());
        Type("Coin");
        Type("Aria genes");
        Type("OK");
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("You bought Aria genes.")));
        Assert.Equal("200101", server.ReceivedPackets().Last()["shop_code"].ToString());
    }

    [Fact]
    public void ACoinRowShowsItsLimitAndBuysWhatThePickerChose()
    {
        WriteTable("shopdata", new[] { new { _shopId = 0x200101, _category = 11, _itemCategory = 18, _itemId = 0x10001, _count = 10, _coinPrice = 50,
            _purchaselimittype = 1, _purchasecountperlimit = 3, _name = "Aria genes" } });
        Reply("SHOP_BUY", "{ \"shop_code\": \"200101\", \"lord_info\": { \"coin\": 0 }, \"daily_limit_count\": { \"daily_type\": 6, \"daily_code\": \"200101\", \"daily_count\": 3 } }");
        StartLobby();
        LordUserManager.instance.lordUser.coin = 100;
        // One purchase already used of the three allowed today gives the "1/3 today" label.
        LimitCountManager.instance.AddLimitCount(new LimitCountInfo(LimitCountType.ShopPurchaseCount, LimitCountPeriodType.Daily, 0x200101) { usedCount = 1 });
        GeneDataManager.instance.UpdateGene(new GeneInfo { gene_code = "10001", gene_count = 3 });

        var row = CreateRow<ShopCoinListItem>("ShopCoinListItem");
        row.SetShopData(ShopDataManager.GetData(0x200101));
        var screen = Touchscreen.Describe();
        Assert.Contains("Aria genes", screen);
        Assert.Contains("1/3 today", screen);

        Type("Select");
        Assert.True(GUIManager.instance.IsOpen(WindowType.StackCount));
        Type("Plus");
        // Two Pluses give a count of 2, which is both what is left of today's limit, 3 minus 1,
        // and what 100 coins buy at 50 each.
        Type("Plus");
        Type("OK");
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("You bought Aria genes.")));
        var sent = server.ReceivedPackets().Single();
        Assert.Equal("200101", sent["shop_code"].ToString());
        Assert.Equal(2, (int)sent["buy_count"]);
        Assert.Equal(0, LordUserManager.instance.lordUser.coin);
        // The reply's daily_count 3 and coin 0 match 1 plus 2 purchases and 100 minus 2 times 50.
        Assert.Contains("3/3 today", Touchscreen.Describe());
    }

    [Fact]
    public void ARowWithoutTheCoinsRefusesAndACostumeRowOpensTheCostumeWindow()
    {
        WriteTable("shopdata", new object[] {
            new { _shopId = 0x200101, _category = 11, _itemCategory = 18, _itemId = 0x10001, _count = 10, _coinPrice = 50, _purchaselimittype = 255, _name = "Aria genes" },
            new { _shopId = 0x200201, _category = 22, _itemCategory = 16, _itemId = 0x1234, _tap = 2, _purchaselimittype = 255, _name = "Summer dress" } });
        WriteTable("shopcontentsdata", new[] { new { _shopId = 0x400201, _content = 1, _resourceType = 20, _resourceId = 0x200201, _purchaseNum = 30,
            _purchaselimittype = 255, _purchasecountperlimit = 1, _name = "Summer dress" } });
        WriteTable("costumedata", new[] { new { _costumeNumber = 1234, _creatureId = 0x10101, _costumeName = "Summer" } });
        WriteTable("creaturedata", new[] { new { _creatureId = 0x10101, _name = "Aria" } });
        StartLobby();
        LordUserManager.instance.lordUser.coin = 10;
        GeneDataManager.instance.UpdateGene(new GeneInfo { gene_code = "10001", gene_count = 3 });

        var row = CreateRow<ShopCoinListItem>("ShopCoinListItem");
        row.SetShopData(ShopDataManager.GetData(0x200101));
        Type("Select");
        // 10 coins against a price of 50 stops the purchase before the picker opens.
        Assert.Contains("Not enough coins.", Touchscreen.Describe());
        Assert.False(GUIManager.instance.IsOpen(WindowType.StackCount));
        Type("OK");

        UnityEngine.Object.Destroy(row.gameObject);
        // The contents row points at the dress's shop row through _resourceId; with
        // RewardType.HonorCoin as its currency, its Select opens the costume window instead of
        // buying.
        CreateRow<ShopCoinListItem>("ShopCoinListItem").SetShopData(ShopContentsDataManager.GetData(0x400201), RewardType.HonorCoin);
        Type("Select");
        Assert.True(GUIManager.instance.IsOpen(WindowType.CostumeGUI));
        // The costume's _creatureId gives the creature name shown, Aria.
        Assert.Contains("Aria", Touchscreen.Describe());
        // The wait lets any packet arrive before the server is checked for none.
        RunUntil(() => false, 0.2);
        Assert.Empty(server.ReceivedPackets());
    }

    [Fact]
    public void APromotionBuysOneAfterThePickerChoseTwoAndShowsTheCompletionOnTheReply()
    {
        WriteTable("shopdata", new object[] {
            new { _shopId = 0x200101, _category = 11, _itemCategory = 18, _itemId = 0x10001, _count = 10, _coinPrice = 50,
                _purchaselimittype = 1, _purchasecountperlimit = 3, _name = "Aria genes" },
            new { _shopId = 0x380002, _category = 7, _gamecashPrice = 20, _cashPrice = 3, _purchaselimittype = 255, _name = "Weekend chest" } });
        Reply("SHOP_BUY", "{ \"shop_code\": \"200101\", \"lord_info\": { \"coin\": 0 } }");
        StartLobby();
        LordUserManager.instance.lordUser.coin = 100;
        LordUserManager.instance.lordUser.cashJewelry = 45;
        GeneDataManager.instance.UpdateGene(new GeneInfo { gene_code = "10001", gene_count = 3 });
        CreateRow<ShopCoinListItem>("ShopCoinListItem").SetShopData(ShopDataManager.GetData(0x200101));
        Type("Select");
        // The picker is left at two here, after one Plus.
        Type("Plus");
        Type("OK");
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("You bought Aria genes.")));
        // The OK dismisses the purchase notice before the promotion row is made.
        Type("OK");

        Reply("SHOP_BUY", "{ \"shop_code\": \"380002\", \"lord_info\": { \"cash_jewelry\": 5 } }");
        CreateRow<ShopPromotionListItem>("ShopPromotionListItem").InitFillUpData(ShopDataManager.GetData(0x380002));
        Type("Buy");
        // Buy alone sends nothing; the single packet is still the gene purchase, and the OK after
        // it confirms.
        Assert.Single(server.ReceivedPackets());
        Type("OK");
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("You bought Weekend chest.")));
        var sent = server.ReceivedPackets().Last();
        Assert.Equal("380002", sent["shop_code"].ToString());
        // The promotion buys one, not the two the gene picker chose before.
        Assert.Equal(1, (int)sent["buy_count"]);
        // cash follows the reply's cash_jewelry of 5.
        Assert.Equal(5, LordUserManager.instance.lordUser.cash);
    }

    [Fact]
    public void ANickNameChangeNeedsTheTickAGoodNameAndTheJewels()
    {
        WriteTable("shopdata", new[] { new { _shopId = 0x380001, _category = 7, _gamecashPrice = 100, _purchaselimittype = 255, _name = "Rename" } });
        Reply("SHOP_BUY", "{ \"shop_code\": \"380001\", \"lord_info\": { \"nick_name\": \"NewLord\", \"cash_jewelry\": 50 } }");
        StartLobby();
        LordUserManager.instance.lordUser.cashJewelry = 150;
        GUIManager.instance.OpenWindow(WindowType.ChangeNickNamePopup);

        Type("NickName=NewLord");
        // Without the tick, OK sends nothing, as the empty packet list checked later shows.
        Type("OK");
        Type("CheckBox");
        Type("NickName=AVeryLongLordName");
        Assert.Contains("MaxNickNameLength", Touchscreen.Describe());
        Type("OK");
        // The long name is cut to its first 12 characters.
        Assert.Equal("AVeryLongLor", GUIManager.instance.GetWindow(WindowType.ChangeNickNamePopup).GetComponentInChildren<UIInput>().value);
        Type("NickName=  ");
        Type("OK");
        // A name of blanks is refused with its own notice.
        Assert.Contains("MakeNickNameLord", Touchscreen.Describe());
        Type("OK");
        LordUserManager.instance.lordUser.cashJewelry = 50;
        Type("NickName=NewLord");
        Type("OK");
        // With 50 jewels against the price of 100, OK closes the popup, and the Cancel after it
        // ends the flow with nothing sent.
        Assert.False(GUIManager.instance.IsOpen(WindowType.ChangeNickNamePopup));
        Type("Cancel");
        RunUntil(() => false, 0.2);
        Assert.Empty(server.ReceivedPackets());

        LordUserManager.instance.lordUser.cashJewelry = 150;
        GUIManager.instance.OpenWindow(WindowType.ChangeNickNamePopup);
        Type("CheckBox");
        Type("NickName=NewLord");
        Type("OK");
        // The lord's nickname follows the reply's nick_name.
        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.nickName == "NewLord"));
        var sent = server.ReceivedPackets().Single();
        Assert.Equal("380001", sent["shop_code"].ToString());
        Assert.Equal("NewLord", sent["nick_name"].ToString());
        Assert.True(RunUntil(() => !GUIManager.instance.IsOpen(WindowType.ChangeNickNamePopup)));
        Assert.Contains("ChangeNickNameComplete", Touchscreen.Describe());
    }
}
