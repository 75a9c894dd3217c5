/*
 * Checks shop requests and their replies through the fake server: catalogue refresh, buying,
 * selling, contents-shop purchases, coupons and stamina recharge. StartLobby seeds a local shop
 * table with two products, so tests can look products up by id and see whether a catalogue reply
 * replaced them. Codes sent as strings, such as "2001", correspond to hexadecimal ids like 0x2001.
 */
using Xunit;

public class ShopNetworkTests : NetworkTest
{
    NetworkManager StartLobby()
    {
        // Two seeded rows: 0x2001 serves the buy and coupon tests, and 0x2002 is the category-8
        // product the full-inventory test expects to be offered.
        WriteTable("shopdata", new[] { new { _shopId = 0x2001, _category = 2, _name = "Gold bag" }, new { _shopId = 0x2002, _category = 8, _name = "Equipment slots" } });
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        return network;
    }

    [Fact]
    public void TheCatalogueTakesTheServersProductsAndOpensTheShopOnItsTab()
    {
        // _shopId 12289 is 0x3001, so the reply's single product replaces the seeded catalogue and
        // 0x2001 is no longer found.
        Reply("GET_SHOP_LIST", "{ \"is_update\": true, \"shop_time_idx\": 7, \"shop_list\": [ { \"_shopId\": 12289, \"_category\": 1, \"_name\": \"Jewel chest\" } ] }");
        var network = StartLobby();
        // The tab is chosen before the request so that the shop opens once the list arrives.
        ShopManager.instance.SetOpenUITab(ShopUITabMenu.Coin);

        network.SendShopDataList();

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.Shop)));
        Assert.Equal(7, ShopManager.instance.shopOpenTimeIdx);
        Assert.Equal("Jewel chest", ShopDataManager.GetData(0x3001).name);
        Assert.Null(ShopDataManager.GetData(0x2001));
    }

    [Fact]
    public void BuyingAProductGivesTheLordWhatTheReplySaysMarksItBoughtAndTracksTheGoldSpent()
    {
        Reply("SHOP_BUY", "{ \"shop_code\": \"2001\", \"lord_info\": { \"gold\": 0 }, \"items\": [ { \"item_idx\": 3, \"item_code\": \"10001\", \"item_count\": 4 } ] }");
        var network = StartLobby();
        // Cleared first so that only analytics events from this purchase are counted.
        UnityEngine.Analytics.Analytics.events.Clear();
        LordUserManager.instance.lordUser.gold = 300;

        network.SendShopBuy("2001", 1);

        Assert.True(RunUntil(() => ShopManager.instance.IsHaveFirstPurchase(0x2001)));
        Assert.Equal(0, LordUserManager.instance.lordUser.gold);
        // Item code "10001" becomes id 0x10001, holding the reply's count of 4.
        Assert.Equal(4, InventoryItemManager.instance.GetItemCount(0x10001));
        // Gold drops from 300 to the reply's 0, so exactly one gold-currency event is expected,
        // with amount -300.
        var spent = Assert.Single(UnityEngine.Analytics.Analytics.events, e => "gold".Equals(e.Value["currency"])).Value;
        Assert.Equal(-300, spent["amount"]);
    }

    [Fact]
    public void AFullEquipmentInventoryOffersTheProductThatExpandsIt()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ShopPopupMessage.ExtendEquipInventory\": \"Your equipment bag is full.\" }");
        Reply("SHOP_BUY", "{ \"ERROR\": 204 }");
        var network = StartLobby();
        // purchasingShopID is set by hand and must return to -1 once the error arrives.
        ShopManager.instance.purchasingShopID = 0x2001;

        network.SendShopBuy("2001", 1);

        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("Your equipment bag is full.")));
        Assert.Equal(-1, ShopManager.instance.purchasingShopID);
        // Pressing OK sends a second SHOP_BUY for the expansion product, seen as shop_code "2002".
        Type("OK");
        Assert.True(RunUntil(() => server.ReceivedPackets().Length == 2));
        Assert.Equal("2002", server.ReceivedPackets()[1]["shop_code"].ToString());
    }

    [Fact]
    public void SellingMonstersTakesThemOutAndGivesTheGold()
    {
        Reply("SHOP_SELL", "{ \"lord_info\": { \"gold\": 750 } }");
        var network = StartLobby();
        InventoryMonsterManager.instance.AddItem(new InventoryMonsterData(new MonsterInfo { mon_idx = 11, mon_code = "1" }));
        InventoryMonsterManager.instance.AddItem(new InventoryMonsterData(new MonsterInfo { mon_idx = 12, mon_code = "1" }));

        // Only monster 11 is sold, so monster 12 must remain.
        network.SendShopSell(SellItemType.mon, new System.Collections.Generic.List<long> { 11 });

        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.gold == 750));
        Assert.Null(InventoryMonsterManager.instance.GetItem(11));
        Assert.NotNull(InventoryMonsterManager.instance.GetItem(12));
    }

    [Fact]
    public void AContentsShopPurchaseSpendsTheEventCoins()
    {
        WriteTable("shopcontentsdata", new[] { new { _shopId = 0x4001, _content = 2, _name = "Event chest" } });
        Reply("SHOP_BUY_CONTENTS", "{ \"event_coin\": { \"ecoin_code\": 5, \"ecoin_count\": 30 } }");
        var network = StartLobby();

        network.SendContentsShopBuy("4001", 1);

        // The event coin count takes the reply's 30, and 0x4001 is marked as bought.
        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.eventCoin == 30));
        Assert.True(ShopManager.instance.IsHaveFirstPurchase(0x4001));
    }

    [Fact]
    public void ACouponForAProductTellsWhichProductItGave()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ClientMessage.CouponRecieveResultDesc\": \"You got {0}.\" }");
        Reply("USE_COUPON", "{ \"coupon_id\": \"\", \"shop_code\": \"2001\" }");
        var network = StartLobby();

        network.SendUseCoupon(CouponType.Normal, "FREEGOLD");

        // The {0} in the coupon message is filled with the name of product 0x2001 from the seeded
        // table.
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("You got Gold bag.")));
        // The coupon text is sent unchanged as coupon_code.
        Assert.Equal("FREEGOLD", server.ReceivedPackets()[0]["coupon_code"].ToString());
    }

    [Fact]
    public void RechargingStaminaFillsItAndCountsTheDaysPurchase()
    {
        Reply("SHOP_BUY", "{ \"lord_info\": { \"stamina\": 80, \"max_stamina\": 80 }, \"daily_limit_count\": { \"daily_type\": 8, \"daily_code\": \"100001\", \"daily_count\": 1 } }");
        var network = StartLobby();
        LordUserManager.instance.lordUser.SetStamina(20, 80);

        network.SendShopRechargeStamina();

        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.stamina == 80));
        // daily_code "100001" is read as hex 0x100001 and recorded under limit type 8, and the
        // same id is marked as bought.
        Assert.NotNull(LimitCountManager.instance.GetLimitCountInfo((LimitCountType)8, 0x100001));
        Assert.True(ShopManager.instance.IsHaveFirstPurchase(0x100001));
    }
}
