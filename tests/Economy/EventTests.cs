/*
 * Checks the lobby's event-related replies end to end. Each test queues a canned server reply with
 * Reply, starts the network in the lobby scene, sends one request, then polls with RunUntil until
 * a manager or window reflects the reply. Some tests first seed the English string table with
 * WriteData so popups show readable text. Others inspect what the fake server received through
 * ReceivedPackets.
 */
using System;
using System.Linq;
using Xunit;

public class EventTests : NetworkTest
{
    /// <summary>
    /// Shared setup: the scene type is set only after the network starts and before any request
    /// goes out.
    /// </summary>
    NetworkManager StartLobby()
    {
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        return network;
    }

    [Fact]
    public void TheEventTableReplacesTheEventsHeld()
    {
        Reply("GET_EVENT_TABLE", "{ \"event_tables\": [ { \"idx\": 4, \"region_code\": \"100\", \"reward_type\": 1, " +
            "\"start_date\": \"2000-01-01T00:00:00Z\", \"end_date\": \"2099-01-01T00:00:00Z\" } ] }");
        var network = StartLobby();
        // This event is held locally before the request. The table reply is expected to replace
        // the whole set, so it must be gone afterwards.
        EventManager.instance.AddEvent(new GameEventInfo(new EventTable { idx = 2 }));

        network.SendGetOnTimeEventTable();

        Assert.True(RunUntil(() => EventManager.instance.GetEventInfo(4) != null));
        Assert.Null(EventManager.instance.GetEventInfo(2));
        // Region code "100" is read as hex, so 0x100 gives 256.
        Assert.Equal(256, EventManager.instance.GetEventInfo(4).regionID);
    }

    [Fact]
    public void TheEventRewardSetsTheClockThatAsksForItAgain()
    {
        Reply("GET_EVENT_REWARD", "{ \"left_time\": 1 }");
        var network = StartLobby();

        network.SendGetEventReward();

        // A left_time of 1 is expected to arm a timer that asks for the reward again, so the
        // server sees two packets, the second with the same command.
        Assert.True(RunUntil(() => server.ReceivedPackets().Length == 2));
        Assert.Equal("GET_EVENT_REWARD", server.ReceivedPackets()[1]["CMD"].ToString());
    }

    [Fact]
    public void TheEventCoinTablesAreKeptWithTheirVersion()
    {
        Reply("GET_EVENT_COIN_EVENT_TABLE", "{ \"is_update\": true, \"event_coin_time_idx\": 6, \"system_event_coin_event\": [ { \"idx\": 1, \"event_code\": 31, \"use_type\": 1, " +
            "\"start_date\": \"2000-01-01T00:00:00Z\", \"end_date\": \"2099-01-01T00:00:00Z\" } ] }");
        var network = StartLobby();

        network.SendGetEventCoinEvent();

        Assert.True(RunUntil(() => EventManager.instance.eventCoinEventTableIdx == 6));
        Assert.NotNull(EventManager.instance.GetCoinEventInfoAtCode(31));
        // The request goes out before any coin table is held, so the version it sends is 0. The
        // reply's 6 is then stored as eventCoinEventTableIdx.
        Assert.Equal(0, (int)server.ReceivedPackets()[0]["event_coin_time_idx"]);
    }

    [Fact]
    public void TheAttendanceListOpensItsPopup()
    {
        Reply("GET_ATTENDANCE_LIST", "{ \"is_update\": true, \"attendance_time_idx\": 3, \"attendance_list\": [ { \"day\": 2, \"reward_type\": 1, \"reward_count\": 50 }, { \"day\": 1, \"reward_type\": 1, \"reward_count\": 10 } ] }");
        var network = StartLobby();

        network.SendRequestAttendanceList(0);

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.AttendanceCheckPopupGUI)));
        // The reply lists day 2 before day 1, but the popup shows day 1 first. Reward type 1 is
        // shown as RedRuby with its count.
        Assert.Contains("label: 1: RedRuby x10\n2: RedRuby x50", Touchscreen.Describe());
        Type("Close");
        Assert.False(GUIManager.instance.IsOpen(WindowType.AttendanceCheckPopupGUI));
    }

    [Fact]
    public void TheShortAttendanceEventIsKeptAndItsPopupShowsItsTextsAndDays()
    {
        WriteData("Resources/StringTable/English.json", "{ \"11\": \"Stone library\", \"12\": \"Come each day\", \"13\": \"Ends soon\", \"21\": \"Gold\", \"22\": \"Ruby\" }");
        Reply("GET_ATTENDANCE_SHORT_LIST", "{ \"is_update\": true, \"system_attendance_short_update_idx\": 5, " +
            "\"system_attendance_short_popup\": [ { \"_popupCode\": 1, \"_popupTitle\": 11, \"_popupDesc\": 12, \"_popupWarning\": 13 } ], " +
            "\"system_attendance_short_reward\": [ { \"_popupCode\": 1, \"_dayNo\": 2, \"_name\": 22 }, { \"_popupCode\": 1, \"_dayNo\": 1, \"_name\": 21 } ] }");
        var network = StartLobby();

        network.SendRequestShortTermAttendanceEvent(0);

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.ShorTermAttendancePopupGUI)));
        Assert.Single(ShortAttendPopupManager.instance.data);
        var popup = GUIManager.instance.GetWindow(WindowType.ShorTermAttendancePopupGUI);
        // Only non-empty labels of active children are compared, in hierarchy order. First come
        // the title, description and warning from string ids 11 to 13, then each day number
        // followed by its reward name, ordered by _dayNo even though day 2 was sent first.
        Assert.Equal(new[] { "Stone library", "Come each day", "Ends soon", "1", "Gold", "2", "Ruby" },
            popup.GetComponentsInChildren<UILabel>(false).Select(l => l.text).Where(t => !string.IsNullOrEmpty(t)));
        Type("Close");
        Assert.False(popup.isOpened);
    }

    [Fact]
    public void TheReturningLordsAttendanceIsKeptAndItsPopupShowsItsDays()
    {
        WriteData("Resources/StringTable/English.json", "{ \"31\": \"Welcome back\", \"21\": \"Gold\", \"22\": \"Ruby\" }");
        Reply("GET_ATTENDANCE_SHORT_LIST", "{ \"is_update\": true, \"system_attendance_short_update_idx\": 5, \"system_attendance_short_popup\": [ { \"_popupCode\": 2, \"_popupTitle\": 31 } ], " +
            "\"system_attendance_short_reward\": [ { \"_popupCode\": 2, \"_dayNo\": 1, \"_name\": 21 }, { \"_popupCode\": 2, \"_dayNo\": 2, \"_name\": 22 } ] }");
        var network = StartLobby();

        network.SendRequestShortTermDormantAttendanceEvent(0);

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.ShortTermDormantAttendancePopupGUI)));
        var screen = Touchscreen.Describe();
        Assert.Contains("Welcome back", screen);
        // Gold belongs to day 1 and Ruby to day 2, and the screen lists them in that order.
        Assert.True(screen.IndexOf("label: Gold") < screen.IndexOf("label: Ruby"));
        Type("Close");
        Assert.False(GUIManager.instance.IsOpen(WindowType.ShortTermDormantAttendancePopupGUI));
    }

    [Fact]
    public void AFailedShortAttendanceListLetsTheLobbyGoOnWithoutItsPopup()
    {
        Reply("GET_ATTENDANCE_SHORT_LIST", "{ \"ERROR\": 103 }");
        var network = StartLobby();
        bool goOn = false;
        // The handler proves the lobby sequence continues even though the list request failed.
        EventGenerator.instance.OnUpdatePostAttendanceEvent += () => goOn = true;

        network.SendRequestShortTermAttendanceEvent(0);

        Assert.True(RunUntil(() => goOn));
        Assert.False(GUIManager.instance.IsOpen(WindowType.ShorTermAttendancePopupGUI));
        // Error 103 is expected to appear on screen as ERROR_OUT_OF_SERVICE, and the popup never
        // opens.
        Assert.Contains("ERROR_OUT_OF_SERVICE", Touchscreen.Describe());
    }

    [Fact]
    public void TheMonthlyDeliveryTellsTheOpenLobbyOfTodaysDelivery()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.MonthlyDeliveryCheckMailBox\": \"Your delivery is in the mailbox.\" }");
        Reply("REQ_MONTHLY_DELIVERY", "{ \"remain_count\": 12, \"rev_mail\": true, \"monthly_start_date\": \"2024-03-01\" }");
        var network = StartLobby();
        // The lobby is opened first because the delivery notice is looked for on its screen.
        GUIManager.instance.OpenWindow(WindowType.MainLobby);

        network.SendRequestMonthlyDelivery();

        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("Your delivery is in the mailbox.")));
        // The remaining count and start date are copied onto the lord, with the date string parsed
        // to midnight.
        Assert.Equal(12, LordUserManager.instance.lordUser.monthlyDeliveryRemainCount);
        Assert.Equal(new DateTime(2024, 3, 1), LordUserManager.instance.lordUser.monthlyDeliveryStartDate);
    }

    [Fact]
    public void ThePromotionTakesItsDatesAndTitle()
    {
        Reply("GET_PROMOTION", "{ \"idx\": 2, \"start_date\": \"2024-05-01\", \"end_date\": \"2024-05-31\", \"event_title\": \"Spring sale\", \"event_type\": 1 }");
        var network = StartLobby();

        network.SendGetPromotionInfo();

        // The end date string is parsed to a DateTime at midnight, and event_type 1 is cast
        // straight to PromotionType.
        Assert.True(RunUntil(() => PromotionManager.instance.endedDate == new DateTime(2024, 5, 31)));
        Assert.Equal("Spring sale", PromotionManager.instance.title);
        Assert.Equal((PromotionType)1, PromotionManager.instance.promotionType);
    }
}
