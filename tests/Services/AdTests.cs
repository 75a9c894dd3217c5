using System.IO;
using System.Linq;
using IXMERO.Ads;
using Xunit;

public class AdTests : NetworkTest
{
    int ShopBuys() { return server.ReceivedPackets().Count(p => (string)p["CMD"] == "SHOP_BUY"); }

    [Fact]
    public void ARewardedVideoBuysItsShopItemAndTheOfferwallShowsItsNotice()
    {
        // The default replies are copied into this test's own folder so that the whole login has
        // answers.
        foreach (var file in Directory.GetFiles(GameServer.Server.DefaultRepliesFolder))
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)), true);
        CopyShipped("datatable");
        new UnityEngine.GameObject("GameApp").AddComponent<GameApp>();
        Assert.True(RunUntil(() => GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.Title)));
        Type("Start");
        // Reaching the lobby takes the full login exchange, so the wait is longer than RunUntil's
        // default.
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.MainLobby), 20));
        // The login gives the ad network the player's id and starts it.
        Assert.Equal("100000001", IronSource.Agent.userId);
        Assert.Equal(new[] { "rewardedvideo", "offerwall" }, IronSource.Agent.adUnits);
        InventoryEquipmentManager.instance.maxCount = 10;
        InventoryMonsterManager.instance.maxCount = 10;

        // No video to show: nothing is bought.
        new RewardVideoFlow(4194305, "ShopVideo").Start();
        Frames(200);
        Assert.Equal(0, ShopBuys());

        // A video closed before its reward buys nothing, now or with the next video's reward.
        IronSource.Agent.rewardedVideoAvailable = true;
        new RewardVideoFlow(4194306, "ShopVideo").Start();
        Frames(200);
        Assert.Equal(0, ShopBuys());

        IronSource.Agent.rewardVideo = true;
        Assert.True(ShopLookup.Show(4194305));
        new RewardVideoFlow(4194305, "ShopVideo").Start();
        Assert.Equal("100000001", IronSource.Agent.dynamicUserId);
        // Waiting until the buy arrives and then running 200 more frames proves the reward buys
        // exactly once.
        Assert.True(RunUntil(() => ShopBuys() == 1));
        Frames(200);
        Assert.Equal(1, ShopBuys());
        var buy = server.ReceivedPackets().Last(p => (string)p["CMD"] == "SHOP_BUY");
        Assert.Equal("400001", (string)buy["shop_code"]);
        Assert.Equal(-1, (int)buy["buy_count"]);

        Assert.False(ShopLookup.Show(65636));
        IronSource.Agent.offerwallAvailable = true;
        AdMediation.Instance.Offerwall.Start();
        Assert.Contains("OfferwallRewardNotification", Touchscreen.Describe());
    }
}
