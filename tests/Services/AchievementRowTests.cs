/*
 * Builds an achievement row from a JSON prefab description and checks what it shows and what its
 * button does: a move to the achievement's menu while unfinished, a reward claim once finished.
 * Menu moves pass through a confirmation and open the menu only when a given dungeon has been
 * cleared. The later tests follow the move to the shop and to the laboratory and check that
 * leaving them returns to the main lobby. Claims are counted from the packets the fake server
 * received.
 */
using System.Linq;
using IXMERO.UI.Achievements;
using Xunit;

public class AchievementRowTests : NetworkTest
{
    /// <summary>
    /// The component fields name child objects by path from the row's root, so renaming a child
    /// here means changing the matching path too.
    /// </summary>
    const string Row = @"{ ""name"": ""AchievementRow"",
      ""components"": { ""AchievementDisplay"": { ""addProgressToDescription"": true, ""reward"": ""Reward"", ""rewardButton"": ""Button"" } },
      ""children"": [
        { ""name"": ""Reward"", ""components"": { ""RewardDisplay"": { ""icon"": ""Reward/Icon"", ""reward"": ""Reward/Amount"" } }, ""children"": [
          { ""name"": ""Icon"", ""components"": { ""RewardIcon"": { ""_uiRewardIcon"": ""Reward/Icon/Portrait"" } }, ""children"": [ { ""name"": ""Portrait"", ""components"": { ""PortraitIconBase"": {} } } ] },
          { ""name"": ""Amount"", ""components"": { ""UILabel"": {} } } ] },
        { ""name"": ""Button"", ""components"": { ""SpriteOnOff"": {} } } ] }";

    /// <summary>
    /// Counts reward claims among every packet the fake server has received so far.
    /// </summary>
    int Claims() { return server.ReceivedPackets().Count(p => (string)p["CMD"] == "REQ_REWARD_ACHIEVE"); }

    [Fact]
    public void ARowShowsItsAchievementAndItsButtonMovesToItsMenuOrClaimsTheReward()
    {
        WriteTable("achievedata", new[] { new { _achieveNumber = 0x104001, _achieveTap = 1, _achieveOrder = 1, _achieveCondition = 3, _achievePoint = 10,
            _achieveName = "Friends", _place = (int)AchievementToMenuType.FriendMenu, _rewardType = (int)RewardType.FriendshipPoint, _rewardValue = 30 } });
        WriteData("Resources/GUI/Test/AchievementRow.prefab.json", Row);
        StartNetwork();
        var achievement = new Achievement(0x104001);
        // With addProgressToDescription set, count 2 against _achieveCondition 3 is shown as the
        // "(2/3)" suffix, and the unfinished state leaves the button at None.
        achievement.Update(new AchieveList { count = 2 });
        var row = ResourceManager.CreateGUIPrefab("Test/AchievementRow", GUIManager.instance.uiAnchor.gameObject).GetComponent<AchievementDisplay>();
        row.Set(achievement);
        Assert.Equal("Friends (2/3)", row.achievementName.text);
        // +10 comes from _achievePoint and 30 from _rewardValue in the row written above.
        Assert.Equal("+10", row.points.text);
        Assert.Equal("30", row.reward.reward.text);
        Assert.Equal(ButtonState.None, row.rewardButton.state);

        // Unfinished: the button offers the friend menu, which opens once its dungeon is cleared.
        Type("Button");
        Assert.Contains("AchiveConfirmMoveMenu", Touchscreen.Describe());
        Type("OK");
        // With the dungeon not yet cleared, the move is refused with a second notice and no menu
        // opens.
        Assert.Contains("AchiveConfirmNoneMove", Touchscreen.Describe());
        Type("OK");
        Assert.False(GUIManager.instance.IsOpen(WindowType.FriendInfo));
        // The friend menu opens only after this clear, as the assertion below expects.
        DungeonManager.instance.AddDungeonClear(new ClearStageInfo(0x101010));
        row.gameObject.SetActive(true);
        Type("Button");
        Type("OK");
        Assert.True(GUIManager.instance.IsOpen(WindowType.FriendInfo));
        Assert.False(row.gameObject.activeSelf);

        // Done: the button claims the reward, unless the friendship points are at their cap.
        achievement.Update(new AchieveList { count = 3 });
        row.gameObject.SetActive(true);
        row.Set(achievement);
        Assert.Equal(ButtonState.On, row.rewardButton.state);
        // At 10000 friendship points the claim is stopped with the cap notice; at 100 it goes
        // through.
        LordUserManager.instance.lordUser.friendShipPoint = 10000;
        Type("Button");
        Assert.Contains("LordNoticeMaxFriendPointInGet", Touchscreen.Describe());
        Type("OK");
        LordUserManager.instance.lordUser.friendShipPoint = 100;
        Type("Button");
        Assert.True(RunUntil(() => Claims() == 1));
        // The packet carries the achievement number as its hex digits, "104001" for 0x104001.
        Assert.Equal("104001", (string)server.ReceivedPackets().Single(p => (string)p["CMD"] == "REQ_REWARD_ACHIEVE")["acv_code"]);
    }

    [Fact]
    public void MovingToTheShopOpensItOnItsTabWithItsTopBarAndItsCloseLeadsToTheLobby()
    {
        WriteTable("achievedata", new[] { new { _achieveNumber = 0x104002, _achieveTap = 1, _achieveOrder = 1, _achieveCondition = 3,
            _achieveName = "Shopper", _place = (int)AchievementToMenuType.ShopTabCoin } });
        WriteData("Resources/GUI/Test/AchievementRow.prefab.json", Row);
        // The shop list reply carries no rows; the test needs only the shop window and its tab.
        Reply("GET_SHOP_LIST", "{ \"is_update\": false }");
        StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        // The same clear that opens the friend menu in the first test comes before the move here.
        DungeonManager.instance.AddDungeonClear(new ClearStageInfo(0x101010));
        var achievement = new Achievement(0x104002);
        achievement.Update(new AchieveList { count = 1 });
        var row = ResourceManager.CreateGUIPrefab("Test/AchievementRow", GUIManager.instance.uiAnchor.gameObject).GetComponent<AchievementDisplay>();
        row.Set(achievement);

        Type("Button");
        Type("OK");

        // The shop opens only after its list reply, so the test waits for it.
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.Shop)));
        Assert.True(GUIManager.instance.IsOpen(WindowType.ShopTopMenu));
        Assert.Equal(ShopUITabMenu.Coin, GUIManager.instance.GetWindow<ShopGUI>(WindowType.Shop).GetTabMenuType());
        Type("Close");
        Assert.False(GUIManager.instance.IsOpen(WindowType.ShopTopMenu));
        Assert.True(GUIManager.instance.IsOpen(WindowType.MainLobby));
    }

    [Fact]
    public void BackFromTheLaboratoryItsMoveToOpenedLeadsToTheLobby()
    {
        WriteTable("achievedata", new[] { new { _achieveNumber = 0x104003, _achieveTap = 1, _achieveOrder = 1, _achieveCondition = 3,
            _achieveName = "Scientist", _place = (int)AchievementToMenuType.LaboratoryMenu } });
        WriteData("Resources/GUI/Test/AchievementRow.prefab.json", Row);
        StartNetwork();
        // The laboratory move needs a different clear, 0x101040.
        DungeonManager.instance.AddDungeonClear(new ClearStageInfo(0x101040));
        var achievement = new Achievement(0x104003);
        achievement.Update(new AchieveList { count = 1 });
        ResourceManager.CreateGUIPrefab("Test/AchievementRow", GUIManager.instance.uiAnchor.gameObject).GetComponent<AchievementDisplay>().Set(achievement);

        Type("Button");
        Type("OK");
        Assert.True(GUIManager.instance.IsOpen(WindowType.LaborartoryTopMenu));
        // The back key is used here instead of a Close button, and one frame runs so it is
        // handled.
        Type("!back");
        UnityEngine.Player.Frame();
        Assert.False(GUIManager.instance.IsOpen(WindowType.LaboratoryGUI));
        Assert.True(GUIManager.instance.IsOpen(WindowType.MainLobby));
    }
}
