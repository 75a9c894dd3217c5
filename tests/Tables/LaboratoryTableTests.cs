using Xunit;

public class LaboratoryTableTests : GameTest
{
    [Fact]
    public void ExpForLevelUpReadsTheRowOfTheLevel()
    {
        WriteTable("laboratorytime", new[] { new { _workIdx = 1, _exp = 10 }, new { _workIdx = 2, _exp = 20 } });
        WriteTable("laboratorycooltime", new[] { new { _workIdx = 1, _exp = 30 } });
        WriteTable("laboratorycount", new[] { new { _workIdx = 1, _exp = 40 } });

        Assert.Equal(20, LaboratoryTimeManager.GetExpForLevelUp(2));
        Assert.Equal(0, LaboratoryTimeManager.GetExpForLevelUp(0));
        Assert.Equal(0, LaboratoryTimeManager.GetExpForLevelUp(3));
        Assert.Equal(30, LaboratoryCooltimeManager.GetExpForLevelUp(1));
        Assert.Equal(40, LaboratoryCountManager.GetExpForLevelUp(1));
    }

    [Fact]
    public void CultureTypeComesFromTheItemsRow()
    {
        WriteTable("laboratoryculture", new[] { new { _workIdx = 1, _needItemid = 500, _type = 2 } });

        Assert.Equal(GeneCultureSelectType.Selective, LaboratoryCultureManager.GetType(500));
        Assert.Equal(GeneCultureSelectType.None, LaboratoryCultureManager.GetType(501));
    }
}
