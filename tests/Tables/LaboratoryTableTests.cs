/*
 * Checks that laboratory experience for a level is read from the row of that work index.
 */
using Xunit;

public class LaboratoryTableTests : GameTest
{
    [Fact]
    public void ExpForLevelUpReadsTheRowOfTheLevel()
    {
        WriteTable("laboratorytime", new[] { new { _workIdx = 1, _exp = 10 }, new { _workIdx = 2, _exp = 20 } });

        Assert.Equal(20, LaboratoryTimeManager.GetExpForLevelUp(2));
        // Levels 0 and 3 have no row and need 0.
        Assert.Equal(0, LaboratoryTimeManager.GetExpForLevelUp(0));
        Assert.Equal(0, LaboratoryTimeManager.GetExpForLevelUp(3));
    }
}
