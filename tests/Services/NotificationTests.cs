/*
 * Schedules local notices through the fake Android notification manager and checks their titles,
 * delay and cancellation by the ids Schedule returns.
 */
using IXMERO.Notifications;
using SA.Common.Pattern;
using Xunit;

public class NotificationTests : GameTest
{
    [Fact]
    public void ALocalNoticeIsScheduledUntilCancelled()
    {
        var scheduled = Singleton<AndroidNotificationManager>.Instance.scheduled;
        // The manager is a shared singleton, so notices left from other tests are cleared first.
        scheduled.Clear();
        var local = Local.GetInstance();

        int expedition = local.Schedule("Expedition", "Your heroes are back.", 3600);
        int stamina = local.Schedule("Stamina is full.", 600);
        Assert.Equal("Expedition", scheduled[expedition].title);
        // The two-argument form takes the app's product name as its title.
        Assert.Equal(UnityEngine.Application.productName, scheduled[stamina].title);
        Assert.Equal(600, scheduled[stamina].delay);

        local.Cancel(expedition);
        Assert.Equal(new[] { stamina }, scheduled.Keys);
        local.Schedule("Expedition", "Your heroes are back.", 3600);
        local.CancelAll();
        Assert.Empty(scheduled);
    }
}
