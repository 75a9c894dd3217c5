using IXMERO.UI.Achievements;
using IXMERO.UI.GuideQuest;
using Xunit;

public class GuideQuestTests : UITest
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
        foreach (var desc in AchieveDataManager.instance.data)
            manager.AddAchievement(AchievementType.Hidden, new Achievement(desc.achieveNumber));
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
        GUIManager.instance.CloseWindow(WindowType.MainLobby);
        GUIManager.instance.OpenWindow(WindowType.MainLobby);
        UnityEngine.Player.RunFrames(10);
        Assert.False(GUIManager.instance.IsOpen(WindowType.GuideQuestPopup));
        UnityEngine.Player.RunFrames(60);
        Assert.True(GUIManager.instance.IsOpen(WindowType.GuideQuestPopup));
        var display = GUIManager.instance.GetWindow(WindowType.GuideQuestPopup).GetComponent<AchievementDisplay>();
        Assert.Equal("Clear a dungeon", display.achievementName.text);
        Assert.Equal(ButtonState.On, display.rewardButton.state);
    }
}
