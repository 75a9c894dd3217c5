/*
 * Checks two lookups that read ids in unusual ways: a costume found from a shop item id, and a
 * learn popup found from a dungeon index and popup tag.
 */
using Xunit;

public class LookupTableTests : GameTest
{
    [Fact]
    public void ACostumesShopItemIdReadsItsHexDigitsAsTheCostumeNumber()
    {
        WriteTable("costumedata", new[] { new { _costumeNumber = 1234, _creatureId = 0x1231, _costumePrefeb = "hat" } });
        var costumes = CostumeDataManager.instance;

        // Hex 0x1234 reads as the digits 1234 and matches the costume number; decimal 1234 does
        // not.
        Assert.Same(costumes.data[0], costumes.GetCoustmeDataAtShopItemID(0x1234));
        Assert.Null(costumes.GetCoustmeDataAtShopItemID(1234));
    }
}

public class OpenPopupTableTests : GameTest
{
    [Fact]
    public void LearnPopupOfAGuildRaidDungeonAlsoMatchesTheRaidCondition()
    {
        new UnityEngine.GameObject("GameRule").AddComponent<GameRule>();
        WriteTable("openpopup", new[]
        {
            new { _popupTag = 2, _popupCondition = 0x400010 },
            new { _popupTag = 1, _popupCondition = 400010 },
            new { _popupTag = 1, _popupCondition = 0x100020 },
        });
        var popups = OpenPopupManager.instance;

        Assert.Same(OpenPopupManager.GetDataAtIndex(2), popups.GetDataDungeonIndex(0x100020, 1));
        Assert.Same(OpenPopupManager.GetDataAtIndex(1), popups.GetDataDungeonIndex(0x400011, 1));   // region 0x400 = 1024
        Assert.Null(popups.GetDataDungeonIndex(0x100021, 1));
        // Tag 2 finds nothing for the same dungeon, though row 0 carries tag 2.
        Assert.Null(popups.GetDataDungeonIndex(0x400011, 2));
    }
}
