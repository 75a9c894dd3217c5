/*
 * Fills the event, region, dungeon, reward and attendance data, opens the Lost Heroes popup and
 * the daily reward popup, and reads their labels by child path. Dates are built from today's
 * midnight, so the expected date strings follow the day the test runs on. Each test ends by
 * tapping Close and checking that the popup is gone.
 */
using System;
using UnityEngine;
using Xunit;

public class EventInfoTests : UITest
{
    /// <summary>
    /// Reads the UILabel text of a child found by path; a missing path makes Find return null, and
    /// the test fails there.
    /// </summary>
    static string Text(Component owner, string path)
    {
        return owner.transform.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Start and end are days counted from today's midnight, so a negative start means the event
    /// has already begun.
    /// </summary>
    static void AddEvent(int idx, string region, int startInDays, int endInDays)
    {
        EventManager.instance.AddEvent(new GameEventInfo(new EventTable
        {
            idx = idx, region_code = region, start_date = DateTime.Now.Date.AddDays(startInDays), end_date = DateTime.Now.Date.AddDays(endInDays),
        }));
    }

    [Fact]
    public void LostHeroesListsTheEventRegionsByDateWithTheirBossReward()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.LostHeroesInfoDate\": \"{0:MM.dd}-{1:MM.dd}\", "
            + "\"UIText.LostHeroesInfoCurrent\": \"Now\", \"UIText.LostHeroesInfoUpcoming\": \"Soon\" }");
        WriteTable("regiondata", new[]
        {
            new { _regionId = 0x201, _regionName = "Woods", _regionType = (byte)RegionType.EVENT },
            new { _regionId = 0x202, _regionName = "Bay", _regionType = (byte)RegionType.EVENT },
            new { _regionId = 0x203, _regionName = "Caves", _regionType = (byte)RegionType.EVENT },
            new { _regionId = 0x101, _regionName = "Town", _regionType = (byte)RegionType.Normal },
        });
        WriteTable("dungeondata", new[] { new { _dgId = 0x201001, _regionId = 0x201, _dgNo = 1 }, new { _dgId = 0x201002, _regionId = 0x201, _dgNo = 2 } });
        WriteTable("dungeonlisttable", new[] { new { _dgId = 0x201002, _rewardType = (byte)RewardType.Gene, _rewardId = 500 } });
        WriteTable("monsterdata", new[] { new { _monsterId = 500, _creatureid = 0x1231 } });
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1231, _name = "Rook", _title = "The lost knight" } });
        // Events 2 and 3 run now, event 1 comes later, event 4 is in a normal region and event 5
        // has already ended; only two rows are expected, one for now and one for later.
        AddEvent(1, "203", 5, 9);
        AddEvent(2, "201", -1, 2);
        AddEvent(3, "202", -1, 2);
        AddEvent(4, "101", -1, 2);
        AddEvent(5, "203", -9, -2);
        StartGUI();

        var popup = GUIManager.LoadGUI("GUI/LostHeroesInfoPopup", GUIManager.instance.uiAnchor).GetComponent<LostHeroesInfoPopup>();
        popup.OpenWindow();
        UnityEngine.Player.Frame();

        var rows = popup.GetComponentsInChildren<LostHeroesInfoListItem>(false);
        Assert.Equal(2, rows.Length);
        Assert.Equal("Now", Text(rows[0], "eventTitleLabel"));
        Assert.Equal(DateTime.Now.Date.AddDays(-1).ToString("MM.dd") + "-" + DateTime.Now.Date.AddDays(2).ToString("MM.dd"), Text(rows[0], "Date"));
        // The first row's Region1 shows the creature reached from dungeon 201002's reward through
        // monster 500, not the region's own name.
        Assert.Equal("Rook", Text(rows[0], "Region1/uiRegionName"));
        Assert.Equal("The lost knight", Text(rows[0], "Region1/uiRegionDesc"));
        Assert.NotNull(rows[0].GetComponentInChildren<PortraitIconAsMonster>());
        // Region2 is on for the second current event region, and Region3 is off because there is
        // no third.
        Assert.True(rows[0].transform.Find("Region2/objOn").gameObject.activeSelf);
        Assert.True(rows[0].transform.Find("Region3/objOff").gameObject.activeSelf);
        Assert.Equal("Soon", Text(rows[1], "eventTitleLabel"));

        Type("Close");
        Assert.False(popup.isOpened);
    }

    [Fact]
    public void DailyRewardInfoShowsTomorrowsShortAttendanceReward()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.DailyRewardInfoPopup\": \"Come back tomorrow\", \"5001\": \"A bag of gold\" }");
        var today = DateTime.Now.Date;
        ShortAttendPopupManager.instance.SetShortTermAttendanceData(new System.Collections.Generic.List<ShortAttendPopup>
        {
            new ShortAttendPopup { popupCode = (int)EventState.EVENT_STONE_LIBRARY, startDate = today.AddDays(-1).ToString("yyyy-MM-dd"), endDate = today.AddDays(5).ToString("yyyy-MM-dd") },
        });
        // The day rows are given out of order; the popup must still pick the day-2 row.
        ShortAttendDataManager.instance.SetShortTermAttendanceData(new System.Collections.Generic.List<ShortAttendData>
        {
            new ShortAttendData { popupCode = (int)EventState.EVENT_STONE_LIBRARY, dayNo = 2, name = 0x5001, display = "gold_bag", resourceType = (byte)ServerResourceType.Gold, resourceValue01 = 500 },
            new ShortAttendData { popupCode = (int)EventState.EVENT_STONE_LIBRARY, dayNo = 1, name = 0x5000, display = "ruby", resourceType = (byte)ServerResourceType.Cash_jewelry, resourceValue01 = 5 },
        });
        StartGUI();

        DailyRewardInfoGUI.Show();

        var popup = GUIManager.instance.uiAnchor.GetComponentInChildren<DailyRewardInfoGUI>();
        Assert.Equal("Come back tomorrow", Text(popup, "Text"));
        // The reward name 0x5001 is shown through the string key "5001", as the text asserts.
        Assert.Equal("A bag of gold", Text(popup, "Tomorrow/rewardText"));
        Assert.Equal("gold_bag", popup.transform.Find("Tomorrow/uiRewardSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("2", Text(popup, "Tomorrow/uiDay"));

        Type("Close");
        // Close must remove the popup from the UI anchor, not just hide it.
        Assert.Null(GUIManager.instance.uiAnchor.GetComponentInChildren<DailyRewardInfoGUI>());
    }
}
