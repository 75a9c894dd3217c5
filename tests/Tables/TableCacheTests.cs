using Xunit;

public class TableCacheTests : GameTest
{
    [Fact]
    public void SavedCacheReplacesTheTableLoadedLater()
    {
        WriteTable("costumedata", new[] { new { _costumeNumber = 1, _creatureId = 10, _costumePrefeb = "saved" } });
        var manager = CostumeDataManager.instance;
        Assert.False(manager.IsHaveDataCache());
        manager.SaveDataCache();
        Assert.True(manager.IsHaveDataCache());

        // The bundle changes and the table loads again (as on a language change): the bundle's rows come in...
        WriteTable("costumedata", new[] { new { _costumeNumber = 2, _creatureId = 20, _costumePrefeb = "bundle" } });
        EventGenerator.instance.UpdateLanguage();
        Assert.Equal("bundle", CostumeDataManager.GetData(20).costumePrefeb);

        // ...until the cache is loaded over them.
        CostumeDataManager.instance.LoadDataCache();
        Assert.Null(CostumeDataManager.GetData(20));
        Assert.Equal("saved", CostumeDataManager.GetData(10).costumePrefeb);

        // The cache is kept per language.
        GameConfig.instance.language = VALRITOLanguage.French;
        Assert.False(CostumeDataManager.instance.IsHaveDataCache());
    }
}
