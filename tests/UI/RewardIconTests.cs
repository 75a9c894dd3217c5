/*
 * Checks how reward widgets draw their icons from table rows: an achievement reward as an item
 * portrait with its count or a currency sprite with its amount, and a package button's icon picked
 * through the atlas table.
 */
using IXMERO.UI.Achievements;
using UnityEngine;
using Xunit;

public class RewardIconTests : UITest
{
    [Fact]
    public void AnAchievementsRewardShowsTheItemWithItsCountOrTheCurrencyWithItsAmount()
    {
        // The item row's _rewardValue is the item id 7 and _rewardValue2 the count 3; the gold row
        // carries only the amount 500.
        WriteTable("achievedata", new object[] {
            new { _achieveNumber = 0x1001001, _rewardType = (int)RewardType.Item, _rewardValue = 7, _rewardValue2 = 3 },
            new { _achieveNumber = 0x1001002, _rewardType = (int)RewardType.Gold, _rewardValue = 500 } });
        WriteTable("itemdata", new[] { new { _itemId = 7, _name = "Potion", _icon = "icon_potion" } });
        var widgets = (WidgetGUIPrefabs)StartGUI().GetWindow(WindowType.WidgetGUIPrefabs);
        var display = new GameObject("Reward").AddComponent<RewardDisplay>();
        display.icon = Object.Instantiate(widgets.rewardIconPrefab);
        display.reward = new GameObject("Amount").AddComponent<UILabel>();
        // The count label is the uiCount child of the icon, looked up once and checked after both
        // Set calls.
        var count = display.icon.transform.Find("uiCount").GetComponent<UILabel>();

        display.Set(new Achievement(0x1001001));
        var portrait = display.icon.uiRewardIcon.GetComponentInChildren<UISprite>();
        Assert.Equal("icon_potion", portrait.spriteName);
        Assert.Equal("ItemIcon", portrait.atlas.name);
        Assert.True(count.gameObject.activeSelf);
        Assert.Equal("3", count.text);

        // A currency reward hides the item portrait, shows the currency sprite on uiCostIcon,
        // hides the count and puts the amount in the reward label.
        display.Set(new Achievement(0x1001002));
        Assert.False(display.icon.uiRewardIcon.gameObject.activeSelf);
        Assert.Equal("Gold", display.icon.transform.Find("uiCostIcon").GetComponent<UISprite>().spriteName);
        Assert.False(count.gameObject.activeSelf);
        Assert.Equal("500", display.reward.text);
    }

    [Fact]
    public void APackageButtonShowsThePopupsIconFromTheAtlasTableAndItsTitle()
    {
        WriteTable("atlastable", new[] { new { _index = 1203, _atlasName = "EventAtlas", _spriteName = "btn_summer" } });
        WriteData("Resources/GUI/LobbyGroup/PackageButton.prefab.json", "{ \"components\": { \"PackageShopPopupButton\": {} } }");
        var button = ResourceManager.CreateGUIPrefab("LobbyGroup/PackageButton").GetComponent<PackageShopPopupButton>();

        // eventButtonIcon holds the atlas table index as text: "1203" picks the EventAtlas row and
        // its btn_summer sprite.
        button.SetPackagePopupData(new PackagePopUpTable { popupId = 5, eventButtonIcon = "1203", eventButtonTitle = "Summer Pack" });
        var icon = button.transform.Find("uiButtonIcon").GetComponent<UISprite>();
        Assert.Equal("btn_summer", icon.spriteName);
        Assert.Equal("EventAtlas", icon.atlas.name);
        Assert.Equal(5, button.packagePopupId);
        Assert.Contains("label: Summer Pack", Touchscreen.Describe());
    }
}
