using System;
using Xunit;

public class LanguageTableTests : GameTest
{
    [Fact]
    public void ChangingTheLanguageReloadsTheLanguageBoundTables()
    {
        // Each table's English asset (bare name or with the language suffix, as its manager names it) holds
        // one row, its French asset two.
        foreach (var name in new[] { "costumedata", "creaturerecruitEnglish", "guildskillinfoEnglish", "infinitydungeondata",
                                     "mapobjectdata", "sslinedataEnglish", "setitemtableEnglish", "skilloverlaptable" })
            WriteTable(name, new[] { new { } });
        foreach (var name in new[] { "costumedata", "creaturerecruit", "guildskillinfo", "infinitydungeondata",
                                     "mapobjectdata", "sslinedata", "setitemtable", "skilloverlaptable" })
            WriteTable(name + "French", new[] { new { }, new { } });

        Func<int>[] rows =
        {
            () => CostumeDataManager.instance.data.Length, () => CreatureRecruitManager.instance.data.Length,
            () => GuildSkillInfoManager.instance.data.Length, () => InfinityDungeonDataManager.instance.data.Length,
            () => MapObjectDataManager.instance.data.Length, () => SSLineDataManager.instance.data.Length,
            () => SetItemTableManager.instance.data.Length, () => SkillOverlapTableManager.instance.data.Length,
        };
        Assert.All(rows, count => Assert.Equal(1, count()));

        GameConfig.instance.language = VALRITOLanguage.French;
        Assert.All(rows, count => Assert.Equal(2, count()));

        // A language with no assets falls back to English.
        GameConfig.instance.language = VALRITOLanguage.German;
        Assert.All(rows, count => Assert.Equal(1, count()));
    }
}
