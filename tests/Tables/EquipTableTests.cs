/*
 * Checks the equipment tables for option conversion cost, reward previews and enchant gold cost,
 * including what each lookup returns past its rows or columns.
 */
using Xunit;

public class EquipTableTests : GameTest
{
    [Fact]
    public void ConvertCostDependsOnTheLockedOptionCount()
    {
        WriteTable("converttable", new[] { new { _convertId = 5, _optionHoldCount0 = 100, _optionHoldCount1 = 200, _optionHoldCount2 = 300, _optionHoldCount3 = 400 } });

        var row = ConvertTableManager.GetData(5);
        // Two locked options read _optionHoldCount2; four is past the last column and costs 0.
        Assert.Equal(300, ConvertTableManager.GetCostAsOptionLockCount(row, 2));
        Assert.Equal(0, ConvertTableManager.GetCostAsOptionLockCount(row, 4));
    }

    [Fact]
    public void EquipRewardListsEachCodeOfTheWeightOnce()
    {
        WriteTable("equipreward", new[]
        {
            new { _weightNo = 1, _equipCode = 100 }, new { _weightNo = 1, _equipCode = 200 },
            new { _weightNo = 1, _equipCode = 100 }, new { _weightNo = 2, _equipCode = 300 },
        });

        // Codes of weight 1 come in first-seen order with the repeated 100 dropped; an unknown
        // weight gives an empty list.
        Assert.Equal(new[] { 100, 200 }, EquipRewardManager.GetEquipPossible(1));
        Assert.Empty(EquipRewardManager.GetEquipPossible(3));
    }

    [Fact]
    public void EnchantCostIsTheGradesColumnOfTheStepsRow()
    {
        WriteTable("equipsuccessprobability", new[]
        {
            new { _baseEquipEnchant = 0, _goldCost = 100.9f, _goldCost2 = 0f, _goldCost3 = 0f, _goldCost4 = 0f, _goldCost5 = 0f, _goldCost6 = 600f },
            new { _baseEquipEnchant = 1, _goldCost = 150f, _goldCost2 = 0f, _goldCost3 = 0f, _goldCost4 = 0f, _goldCost5 = 0f, _goldCost6 = 0f },
        });
        var manager = EquipSuccessProbabilityManager.instance;
        int cost;

        Assert.Same(EquipSuccessProbabilityManager.GetDataAtIndex(0), manager.GetEquipUpradeTable(0, 1, out cost));
        // The 100.9 gold column comes back as 100, cut toward zero.
        Assert.Equal(100, cost);
        manager.GetEquipUpradeTable(0, 6, out cost);
        Assert.Equal(600, cost);
        // Grade 7 has no cost column, giving null with cost 0; step 5 has no row and is null as
        // well.
        Assert.Null(manager.GetEquipUpradeTable(0, 7, out cost));
        Assert.Equal(0, cost);
        Assert.Null(manager.GetEquipUpradeTable(5, 1, out cost));
    }
}
