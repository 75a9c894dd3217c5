/*
 * Checks the event manager. An event counts for a region or a dungeon only while now lies between
 * its start and end dates. Its codes are hex strings, so region "100" matches 0x100. The coin
 * tables survive a save, a clear and a load together with their table index. SetCurrentEventCoin
 * picks the running coin event for each use type.
 */
using System;
using Xunit;

public class EventStateTests : GameTest
{
    [Fact]
    public void AnEventCountsOnlyWhileItRunsInItsRegionOrDungeon()
    {
        var events = EventManager.instance;
        DateTime now = DateTime.Now;
        // Events 1 and 2 run from yesterday to tomorrow. Event 3 ended two days ago.
        events.AddEvent(new GameEventInfo(new EventTable { idx = 1, region_code = "100", start_date = now.AddDays(-1), end_date = now.AddDays(1), reward_type = (int)RewardType.Gold }));
        events.AddEvent(new GameEventInfo(new EventTable { idx = 2, region_code = "100", dg_code = "10010", start_date = now.AddDays(-1), end_date = now.AddDays(1) }));
        events.AddEvent(new GameEventInfo(new EventTable { idx = 3, region_code = "200", start_date = now.AddDays(-3), end_date = now.AddDays(-2) }));

        GameEventInfo info;
        Assert.True(events.IsValidEventRegion(0x100, out info));
        Assert.Equal(RewardType.Gold, events.GetEventRewardType(events.GetEventInfoFromRegionID(0x100)));
        Assert.True(events.GetEventInfoFromDungeonID(0x10010).IsValueEventDungeon(0x10010));
        // Region 0x200 has only event 3, which has already ended.
        Assert.False(events.IsValidEventRegion(0x200, out info));
        Assert.Equal(RewardType.None, events.GetEventRewardType(events.GetEventInfo(3)));

        // Only event 2 names dungeon "10010", so one of the three events goes.
        events.RemoveEventFromDungeonID(0x10010);
        Assert.Equal(2, events.eventList.Count);
    }

    [Fact]
    public void CoinTablesAreKeptOnTheDeviceWithTheirVersion()
    {
        DateTime now = DateTime.Now;
        var coinEvent = new EventCoinEventInfo();
        coinEvent.AddEventCoinEventInfo(new SystemEventCoinEventTable { event_code = 9, use_type = (int)CoinEventUseType.CoinEventUseShop, coin_sprite = "coin", start_date = now.AddDays(-1), end_date = now.AddDays(1) });
        EventManager.instance.AddEventInfo(coinEvent);
        // The table index is saved with the coins. After the round trip it must come back as 4,
        // not the default.
        EventManager.instance.eventCoinEventTableIdx = 4;
        EventManager.instance.SaveEventCoinDataCache();

        EventManager.instance.EventCoinClear();
        // The clear leaves no coin event in memory, so the later lookup proves the data came from
        // the device cache.
        Assert.Null(EventManager.instance.GetCoinEventInfoAtCode(9));
        EventManager.instance.LoadEventCoinDataCache();
        EventManager.instance.SetCurrentEventCoin();
        Assert.Equal(4, EventManager.instance.eventCoinEventTableIdx);
        Assert.Equal("coin", EventManager.instance.GetCoinEventInfo(CoinEventUseType.CoinEventUseShop).coinSpriteName);
        // The one coin event is for shop use, so the equipment use type has none.
        Assert.Null(EventManager.instance.GetCoinEventInfo(CoinEventUseType.CoinEventUseEquipment));
    }
}
