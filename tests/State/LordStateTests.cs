/*
 * Checks how server replies change the lord's state. Gold is the free and bought amounts added,
 * and the same holds for jewels. Fields the reply leaves at -1 keep their old values. The returned
 * flags name only the values that changed. While a friend is being visited, replies go to that
 * lord's data and leave the player's own data and account alone. The visit data stays cached until
 * it is cleared.
 */
using UnityEngine;
using Xunit;

// The lord's state as the handlers feed it: LordUserManager.UpdateServerData(lordInfo, ...).
public class LordStateTests : GameTest
{
    [Fact]
    public void ServerDataSetsWhatTheReplyCarriesAndNamesWhatChanged()
    {
        var manager = LordUserManager.instance;
        var login = new LordInfo { lord_idx = 77, nick_name = "Ann", lord_level = 3, gold = 500, cash_gold = 100, jewelry = 20, cash_jewelry = 5, stamina = 30, max_stamina = 40 };
        // The first reply sets every value, so each of these flags comes back.
        LordFlag flag = manager.UpdateServerData(login, false, false);

        Assert.Equal(600, manager.lordUser.gold);            // free and bought gold
        Assert.Equal(25, manager.lordUser.cash);
        Assert.Equal(77, manager.originalLordID);
        Assert.True(flag.HasFlag(LordFlag.Gold | LordFlag.Cash | LordFlag.Level | LordFlag.Stamina | LordFlag.NickName));

        // A reply that only spends gold: the rest is -1 and stays as it was.
        flag = manager.UpdateServerData(new LordInfo { gold = 300, stamina = 30 });
        Assert.Equal(LordFlag.Gold, flag);
        // The new free gold of 300 is added to the kept bought gold of 100. Stamina 30 is
        // unchanged, so only Gold is flagged.
        Assert.Equal(400, manager.lordUser.gold);
        Assert.Equal(3, manager.lordData.lordLevel);
        Assert.Equal(40, manager.lordUser.maxStamina);
    }

    [Fact]
    public void AVisitedLordIsKeptApartFromThePlayersOwn()
    {
        var manager = LordUserManager.instance;
        manager.UpdateServerData(new LordInfo { lord_idx = 1, lord_level = 10, gold = 50 });
        var gui = new GameObject("UI Root").AddComponent<GUIManager>();

        // Visit mode has to be set before the reply so that the reply is routed to the visited
        // lord.
        gui.SetVisitMode(VisitMode.Friend, 9);
        manager.UpdateServerData(new LordInfo { lord_idx = 9, lord_level = 30, gold = 9999 });
        Assert.Equal(30, manager.lordData.lordLevel);
        Assert.Equal(10, manager.myLordData.lordLevel);
        Assert.Equal(50, manager.lordUser.gold);              // the account is never the visited lord's

        gui.SetVisitMode(VisitMode.None, 0);
        Assert.Equal(10, manager.lordData.lordLevel);
        manager.ClearVisitCache(9);
        gui.SetVisitMode(VisitMode.Friend, 9);
        // After the cache for lord 9 is cleared, visiting him again shows level 0.
        Assert.Equal(0, manager.lordData.lordLevel);
    }

    [Fact]
    public void EventCoinOfAnotherEventReplacesTheOneHeldOnlyWhenSet()
    {
        var user = LordUserManager.instance.lordUser;
        Assert.True(user.SetEventCoin(5, 10));
        Assert.False(user.SetEventCoin(5, 12));
        // Adding -20 to 10 coins of the held event leaves 0.
        Assert.True(user.AddEventCoin(5, -20));
        Assert.Equal(0, user.eventCoin);
        // Coins of another event, code 6, are refused by an add, and the held code stays 5.
        Assert.False(user.AddEventCoin(6, 3));
        Assert.Equal(5, user.eventCoinCode);
    }
}
