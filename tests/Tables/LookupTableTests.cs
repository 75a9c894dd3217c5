using System.Collections.Generic;
using Xunit;

public class LookupTableTests : GameTest
{
    [Fact]
    public void AtlasAndGuideLookupsUseTheRowsOwnIds()
    {
        WriteTable("atlastable", new[] { new { _index = 7 }, new { _index = 3 } });
        WriteTable("guidedetail", new[] { new { _titleId = 1 }, new { _titleId = 2 }, new { _titleId = 1 } });

        Assert.Same(AtlasTableManager.GetDataAtIndex(1), AtlasTableManager.GetAtlasTableAtIndexValue(3));
        Assert.Null(AtlasTableManager.GetAtlasTableAtIndexValue(1));

        var details = new List<GuideDetail> { null };
        GuideDetailManager.instance.GetDataList(1, details);
        Assert.Equal(new[] { null, GuideDetailManager.GetDataAtIndex(0), GuideDetailManager.GetDataAtIndex(2) }, details);
    }

    [Fact]
    public void CostumeLookupsByShopItemAndPrefab()
    {
        WriteTable("costumedata", new[] { new { _costumeNumber = 1234, _creatureId = 0x1231, _costumePrefeb = "hat" } });
        WriteTable("costumelordpremiumdata", new[] { new { _costumeNumber = 1234, _background = "bg" } });
        var costumes = CostumeDataManager.instance;

        Assert.Same(costumes.data[0], costumes.GetCoustmeDataAtShopItemID(0x1234));   // hex digits read as the decimal number
        Assert.Null(costumes.GetCoustmeDataAtShopItemID(1234));
        Assert.Same(costumes.data[0], costumes.GetCostumeDataAtPrefabName("hat"));
        Assert.Null(costumes.GetCostumeDataAtPrefabName("Hat"));
        Assert.Equal("bg", CostumeLordPremiumDataManager.GetDataAtId(1234).background);
    }

    [Fact]
    public void KeyedTablesLoadAndAnswerTheirGenericLookups()
    {
        WriteTable("guidetitle", new[] { new { _titleId = 4 } });
        WriteTable("creaturegene", new[] { new { _geneId = 0x5001, _needGene = 10 } });
        WriteTable("creaturehidetable", new[] { new { _creatureId = 0x1231, _herolist = 1 } });
        WriteTable("guildskilldata", new[] { new { _guildSkillEffectId = 8, _value01 = 0.5f } });
        WriteTable("guildskillinfoEnglish", new[] { new { _guildSkillId = 9, _skillName = "Rally" } });
        WriteTable("guildrank", new[] { new { _memberRank = 1, _rankAdjust = false }, new { _memberRank = 2, _rankAdjust = true } });
        WriteTable("guildmemberlimit", new[] { new { _guildLevel = 1, _memberLimit = 20 }, new { _guildLevel = 2, _memberLimit = 25 } });

        Assert.NotNull(GuideTitleManager.GetData(4));
        Assert.Equal(10, CreatureGeneManager.GetData(0x5001).needGene);
        Assert.Equal(1, CreatureHideTableManager.GetData(0x1231).herolist);
        Assert.Equal(0.5f, GuildSkillDataManager.GetData(8).value01);
        Assert.Equal("Rally", GuildSkillInfoManager.GetData(9).skillName);
        Assert.Null(GuildSkillInfoManager.GetData(8));

        Assert.Same(GuildRankManager.GetDataAtIndex(1), GuildRankManager.GetDataWithValue(1, true));   // compared as text
        Assert.Equal(1, GuildMemberLimitManager.GetIndexWithValue(1, 25));
        Assert.Equal(-1, GuildMemberLimitManager.GetIndexWithValue(1, 30));
        Assert.Null(GuildMemberLimitManager.GetDataAtIndex(2));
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
        Assert.Null(popups.GetDataDungeonIndex(0x400011, 2));
    }
}
