/*
 * Drives the friend-list-full flow: at the slot cap it only explains the cap, below the cap it
 * offers one slot extension and buys it with a shop request.
 */
using System.Linq;
using IXMERO.Friends;
using Xunit;

public class FriendSlotTests : NetworkTest
{
    [Fact]
    public void AFullFriendListOffersTheSlotExtensionUnlessTheCapIsReached()
    {
        WriteTable("shopdata", new[] { new { _shopId = 0x380010, _category = 16, _count = 5, _gamecashPrice = 50, _purchaselimittype = 255, _name = "Friend slots" } });
        StartNetwork();
        LordUserManager.instance.lordUser.cashJewelry = 100;

        // At 100 slots the cap is reached; the first OK moves from the over-count error to the cap
        // notice.
        FriendManager.instance.maxGameFriend = 100;
        FriendListFull.Start();
        Assert.Contains("ERROR_FRIEND_OVER_COUNT", Touchscreen.Describe());
        Type("OK");
        Assert.Contains("MaxGameFriendSlot", Touchscreen.Describe());
        Type("OK");

        FriendManager.instance.maxGameFriend = 50;
        FriendListFull.Start();
        // Cancel on the first offer sends nothing; the check at the end finds a single SHOP_BUY.
        Type("Cancel");
        FriendListFull.Start();
        Type("OK");
        Assert.Contains("AskExpandFriendSlot", Touchscreen.Describe());
        Type("OK");
        Assert.True(RunUntil(() => server.ReceivedPackets().Any(p => (string)p["CMD"] == "SHOP_BUY")));
        var buy = server.ReceivedPackets().Single(p => (string)p["CMD"] == "SHOP_BUY");
        Assert.Equal("380010", (string)buy["shop_code"]);
        // buy_count is 1 even though the row's _count is 5.
        Assert.Equal(1, (int)buy["buy_count"]);
    }
}
