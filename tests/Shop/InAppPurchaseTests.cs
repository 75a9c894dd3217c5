/*
 * Checks Google in-app purchases against a fake store and a fake game server. StartStore writes
 * strings, two shop rows with their store product ids, a purchase reply and lord id 41, which the
 * purchase payload carries. The first test buys without payment and then with it; the second
 * restores unconsumed purchases and expects only those of this lord and this server to be resent
 * and consumed.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class InAppPurchaseTests : NetworkTest
{
    AndroidInAppPurchaseManager Store { get { return SA_Singleton<AndroidInAppPurchaseManager>.instance; } }

    void StartStore()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.OK\": \"OK\", \"ShopPopupMessage.CompletedItemBuy\": \"You bought {0}.\", "
            + "\"PurchaseRestorationEvent.FoundPurchased\": \"Purchases found.\", \"PurchaseRestorationEvent.Complete\": \"Restored.\" }");
        WriteTable("shopdata", new[] { new { _shopId = 0x300002, _category = 7, _cashPrice = 10, _purchaselimittype = 255, _name = "Hero pack" },
            new { _shopId = 0x300003, _category = 7, _cashPrice = 20, _purchaselimittype = 255, _name = "Big pack" } });
        WriteTable("productcodegoogle", new[] { new { _productId = "pkg_hero", _shopId = 0x300002 }, new { _productId = "pkg_big", _shopId = 0x300003 } });
        Reply("SHOP_BUY_CASH_GOOGLE", "{ \"shop_code\": \"300002\", \"lord_info\": { \"cash_jewelry\": 300 } }");
        StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        LordUserManager.instance.lordData.lordID = 41;
    }

    /// <summary>
    /// Names of every SHOP command the fake server has received, in order.
    /// </summary>
    string[] Commands() { return server.ReceivedPackets().Select(p => p["CMD"].ToString()).Where(c => c.StartsWith("SHOP")).ToArray(); }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothingAndAPaidOneIsSentGrantedAndConsumed()
    {
        StartStore();
        var iap = InAppPurchaseManager.instance;
        Assert.True(iap.Purchase(0x300002, 70));
        Assert.True(RunUntil(() => Commands().Length == 1 && !iap.IABTransaction));
        // The extra 0.3 seconds let any late packet arrive before the list is checked.
        RunUntil(() => false, 0.3);
        Assert.Equal(new[] { "SHOP_ENABLE_BUY" }, Commands());
        Assert.Equal(0, LordUserManager.instance.lordUser.cash);

        // The fake store now pays for pkg_hero, so the next purchase goes through.
        Store.Pay("pkg_hero");
        Assert.True(iap.Purchase(0x300002, 70));
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("You bought Hero pack.")));
        var sent = server.ReceivedPackets().Last();
        Assert.Equal("SHOP_BUY_CASH_GOOGLE", sent["CMD"].ToString());
        Assert.Equal("300002", sent["shop_code"].ToString());
        var receipt = Newtonsoft.Json.Linq.JObject.Parse(sent["sign_data"].ToString());
        Assert.Equal("pkg_hero", receipt["productId"].ToString());
        Assert.Contains("\"_lordID\":41", receipt["developerPayload"].ToString());
        // cash follows the reply's cash_jewelry of 300.
        Assert.Equal(300, LordUserManager.instance.lordUser.cash);
        // The bought product is consumed, so the store no longer lists it.
        Assert.False(Store.inventory.IsProductPurchased("pkg_hero"));
    }

    [Fact]
    public void RestorationResendsOnlyThisLordsPurchasesOfThisServer()
    {
        StartStore();
        // The server hash is the first four bytes of the MD5 of the game server URL, read as an
        // Int32 in machine byte order, the form the payloads below expect.
        int serverHash = BitConverter.ToInt32(MD5.HashData(Encoding.UTF8.GetBytes(NetworkDefine.urlGameServer)), 0);
        // 3145730 and 3145731 are 0x300002 and 0x300003 in decimal; only the second purchase
        // belongs to another lord, 42.
        Store.AddUnconsumedPurchase("pkg_hero", "{\"_lordID\":41,\"_serverHashCode\":" + serverHash + ",\"_shopTableID\":3145730}");
        Store.AddUnconsumedPurchase("pkg_big", "{\"_lordID\":42,\"_serverHashCode\":" + serverHash + ",\"_shopTableID\":3145731}");

        InAppPurchaseManager.instance.RestorationConsume(RestorationPurchaseType.UserRequest);
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("Purchases found.")));
        Type("OK");
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("Restored.")));

        Assert.Equal(new[] { "SHOP_BUY_CASH_GOOGLE" }, Commands());
        Assert.Equal("300002", server.ReceivedPackets().Single(p => p["CMD"].ToString() == "SHOP_BUY_CASH_GOOGLE")["shop_code"].ToString());
        Assert.False(Store.inventory.IsProductPurchased("pkg_hero"));
        Assert.True(Store.inventory.IsProductPurchased("pkg_big"));
        Assert.Equal(RestorationPurchaseType.None, InAppPurchaseManager.instance.restorationPurchaseType);
    }
}
