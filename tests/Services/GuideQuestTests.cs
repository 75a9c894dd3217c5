/*
 * Checks the guide quest button in the main lobby and the moves its popup makes to other menus.
 * Guide quests are hidden achievements kept in order; the first test marks the first one rewarded
 * and expects the button to show the next step and its marker, and once that step is done, the
 * popup opening by itself. The MoveTo helper sets up a one-step guide quest whose place is a menu,
 * clears the dungeon that unlocks it and walks the lobby's taps to that menu. Each later test
 * prepares the data its menu shows, checks it and returns with BackToTheLobby.
 */
using IXMERO.UI.Achievements;
using IXMERO.UI.GuideQuest;
using Xunit;

public class GuideQuestTests : NetworkTest
{
    [Fact]
    public void TheLobbysGuideQuestShowsItsStepAndOpensItsPopupWhenRewardable()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.GuideQuestOrder\": \"Step {0}/{1}\" }");
        WriteTable("achievedata", new object[]
        {
            new { _id = 1, _achieveNumber = 0x600101, _achieveTap = 6, _achieveType = 6, _achieveOrder = 1, _achieveCondition = 1, _achieveName = "Open the shop" },
            new { _id = 2, _achieveNumber = 0x600201, _achieveTap = 6, _achieveType = 6, _achieveOrder = 1, _achieveCondition = 1, _achieveName = "Clear a dungeon" },
            new { _id = 3, _achieveNumber = 0x600301, _achieveTap = 6, _achieveType = 6, _achieveOrder = 1, _achieveCondition = 1, _achieveName = "Summon a hero" },
        });
        WriteTable("shopdata", new[] { new { _shopId = 3, _name = "Hero box" } });
        var manager = AchievementManager.instance;
        // Each row written above becomes a hidden achievement, added in table order.
        foreach (var desc in AchieveDataManager.instance.data)
            manager.AddAchievement(AchievementType.Hidden, new Achievement(desc.achieveNumber));
        // With the first step rewarded the button moves on to the second: "Step 2/3" from the
        // {0}/{1} format, and the second row's name.
        manager.GetAchievementAt(AchievementType.Hidden, 0).UpdateAsRewarded(AchieveDataManager.instance.data[0]);

        StartGUI();
        GUIManager.instance.OpenWindow(WindowType.MainLobby);
        var guide = GUIManager.instance.GetWindow(WindowType.MainLobby).GetComponentInChildren<GuideQuestButton>();
        Assert.Equal("Step 2/3", guide.description.text);
        Assert.Contains("Clear a dungeon", Touchscreen.Describe());
        Assert.False(guide.newMarker.activeSelf);

        // Done but not claimed: the popup opens by itself a second later.
        manager.SetAchievementToSubjected(0x600201);
        Assert.True(guide.newMarker.activeSelf);
        // The lobby is closed and reopened so it opens with the step already done.
        GUIManager.instance.CloseWindow(WindowType.MainLobby);
        GUIManager.instance.OpenWindow(WindowType.MainLobby);
        Frames(10);
        Assert.False(GUIManager.instance.IsOpen(WindowType.GuideQuestPopup));
        // Ten frames are too soon and seventy are enough, bracketing the popup's delay.
        Frames(60);
        Assert.True(GUIManager.instance.IsOpen(WindowType.GuideQuestPopup));
        var display = GUIManager.instance.GetWindow(WindowType.GuideQuestPopup).GetComponent<AchievementDisplay>();
        Assert.Equal("Clear a dungeon", display.achievementName.text);
        Assert.Equal(ButtonState.On, display.rewardButton.state);
    }

    /// <summary>Takes the guide quest's move-to from the lobby to the menu of the place, open once its dungeon is cleared.</summary>
    WindowGUI MoveTo(AchievementToMenuType place, int unlockDungeon, WindowType menu)
    {
        // A single guide step whose _place picks the menu.
        WriteTable("achievedata", new[] { new { _achieveNumber = 0x600101, _achieveTap = 6, _achieveOrder = 1, _achieveCondition = 1, _achieveName = "Go", _place = (int)place } });
        AchievementManager.instance.AddAchievement(AchievementType.Hidden, new Achievement(0x600101));
        DungeonManager.instance.AddDungeonClear(new ClearStageInfo(unlockDungeon));
        StartNetwork();
        GUIManager.instance.OpenWindow(WindowType.MainLobby);
        // The lobby button opens the guide popup, its reward button offers the move, and OK
        // confirms it.
        Type("GuideQuestButton");
        Type("RewardButton");
        Type("OK");
        // The move replaces the lobby rather than opening over it.
        Assert.False(GUIManager.instance.IsOpen(WindowType.MainLobby));
        Assert.True(GUIManager.instance.IsOpen(menu));
        return GUIManager.instance.GetWindow(menu);
    }

    void BackToTheLobby(WindowType menu)
    {
        // Back is a named button, unlike the "!back" key.
        Type("Back");
        Assert.False(GUIManager.instance.IsOpen(menu));
        Assert.True(GUIManager.instance.IsOpen(WindowType.MainLobby));
    }

    [Fact]
    public void TheExpeditionMenuListsTheExpeditionsUnderWayAndGoesBackToTheLobby()
    {
        ExpeditionManager.instance.UpdateExpedition(new ExpeditionGroupInfo { ex_idx = 1, ex_slot = 1, region_code = "110", ex_time = 60 });
        ExpeditionManager.instance.UpdateExpedition(new ExpeditionGroupInfo { ex_idx = 2, ex_slot = 2, region_code = "120", ex_time = 240 });

        MoveTo(AchievementToMenuType.ExpeditionMenu, 0x101090, WindowType.Expedetion);

        // Each expedition is one line with its slot, region code and ex_time as given, in the
        // order added.
        Assert.Contains("label: Slot 1: region 110 60 min\nSlot 2: region 120 240 min", Touchscreen.Describe());
        BackToTheLobby(WindowType.Expedetion);
    }

    [Fact]
    public void ThePVPMenuAsksForTheLordsRankAndShowsItWithHisPointsAndAttackTeamAndGoesBackToTheLobby()
    {
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1231, _name = "Rook" }, new { _creatureId = 0x1232, _name = "Bishop" } });
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1231" }));
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 8, crs_code = "1232" }));
        // The team holds instance 8 then 7, so Bishop is listed before Rook; -1 marks an empty
        // slot and adds no line.
        PVPManager.instance.SetMyPVPTeam(new long[] { 8, 7, -1, -1 });
        Reply("GET_MY_RANKING_INFO_PVP", "{ \"my_rank\": 11, \"pvp_point\": 340 }");

        MoveTo(AchievementToMenuType.PVPMenu, 0x102040, WindowType.PVP);

        // The rank comes from the reply, so the test waits for it; my_rank 11 is shown as Rank 12.
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("label: Rank 12")));
        var screen = Touchscreen.Describe();
        Assert.Contains("label: Honour 340", screen);
        Assert.Contains("label: Bishop\nRook", screen);
        BackToTheLobby(WindowType.PVP);
    }

    [Fact]
    public void TheLordMenuShowsTheBattleAndSupportMasteryAndGoesBackToTheLobby()
    {
        var masteries = LordUserManager.instance.lordData.lordMasteryPower;
        masteries.UpdateActiveMastery(new MasteryInfo { mastery_code = "A01", mastery_level = 2, mastery_type = LordMasteryType.BattleMastery });
        masteries.UpdateActiveMastery(new MasteryInfo { mastery_code = "A02", mastery_level = 1, mastery_type = LordMasteryType.BattleMastery });
        masteries.UpdateActiveMastery(new MasteryInfo { mastery_code = "B01", mastery_level = 3, mastery_type = LordMasteryType.SupportMastery });
        LordUserManager.instance.lordData.battlePoint = 4;

        MoveTo(AchievementToMenuType.LordMenu, 0x101100, WindowType.LordMenu);

        var screen = Touchscreen.Describe();
        // Battle masteries are listed with battlePoint 4 beside their heading; the support heading
        // shows 0, as no point was set for it.
        Assert.Contains("label: LordMenuBattleMastery 4\nA01 Lv.2\nA02 Lv.1", screen);
        Assert.Contains("label: LordMenuSupportMastery 0\nB01 Lv.3", screen);
        BackToTheLobby(WindowType.LordMenu);
    }
}
