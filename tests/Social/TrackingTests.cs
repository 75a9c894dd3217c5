/*
 * Checks that game events reach the tracking back ends that the game start registers. The Mixpanel
 * stub records every event. The Unity Analytics stub records every event except the challenge
 * stats. A skull purchase is reported as the change in free jewels between the helper's creation
 * and its send. The player id set once reaches both back ends.
 */
using System.Linq;
using IXMERO.Tracking;
using UnityEngine.Analytics;
using Xunit;

public class TrackingTests : GameTest
{
    [Fact]
    public void EventsReachEachRegisteredBackEndThatTakesThem()
    {
        mixpanel.Mixpanel.tracked.Clear();
        Analytics.events.Clear();
        // The game's start registers the back ends.
        new UnityEngine.GameObject("GameApp").AddComponent<GameApp>();
        // One frame is run so that the GameApp start-up completes before any event is sent.
        UnityEngine.Player.Frame();
        TrackingUtil.AddPlayerId("npsn-7");

        FunnelEvent.SendImmediatly("tutorial");
        new ChallengeStatEvent("1180293", 30, 1200).Send();

        // A purchase paid with free skulls reports the change across it.
        LordUser lord = LordUserManager.instance.lordUser;
        lord.jewelry = 50;
        // The helper is created while 50 free jewels are held.
        var skulls = new SkullsHelper("shop", "purchase_item", PrefixUtil.GetEventShopId(0x380001));
        lord.jewelry = 20;
        skulls.SendStateChange();

        Assert.Equal(new[] { "fn_tutorial", "challenge_stat_f", "economy_f" }, mixpanel.Mixpanel.tracked.Select(e => e.Key));
        // Unity Analytics leaves the challenge stats out.
        Assert.Equal(new[] { "fn_tutorial", "economy_f" }, Analytics.events.Select(e => e.Key));
        var economy = Analytics.events[1].Value;
        Assert.Equal("skulls_free", economy["currency"]);
        // The jewels fall from 50 to 20, so the amount is -30 and the flow is a sink.
        Assert.Equal(-30, economy["amount"]);
        Assert.Equal("sink", economy["flow"]);
        Assert.Equal("event_shop_380001", economy["target"]);
        Assert.Equal("npsn-7", mixpanel.Mixpanel.distinctId);
        Assert.Equal("npsn-7", Analytics.userId);
    }
}
