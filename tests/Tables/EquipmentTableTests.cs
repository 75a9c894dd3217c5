using System.Reflection;
using Xunit;

public class EquipmentTableTests : GameTest
{
    [Fact]
    public void MaterialProbabilityIsFoundByGradeAndQualityDifferences()
    {
        WriteTable("equipenchantquality", new[] { new { _enchantCount = 5, _quality = 1 } });
        WriteTable("materialequipsuccessprobability", new[]
        {
            new { _materialEquipGrade = 1, _materialEquipQuality = 0 },
            new { _materialEquipGrade = 1, _materialEquipQuality = 1 },
        });
        var manager = MaterialEquipSuccessProbabilityManager.instance;

        // Base grade 3 at enchant 5 counts as quality 1; a grade 4, quality 2 material differs by (1, 1).
        Assert.Same(MaterialEquipSuccessProbabilityManager.GetDataAtIndex(1), manager.GetTable(3, 5, 4, 2));
        Assert.Null(manager.GetTable(3, 5, 6, 2));
    }

    [Fact]
    public void PotentialCostsAreTheManaStoneOfThePhase()
    {
        WriteTable("potentialgoldtable", new[] { new { _phase = 2, _manastone = 40 } });
        WriteTable("potentialupgradetable", new[] { new { _phase = 2, _manastone = 70 } });

        PotentialGoldTableManager.GetGradeComposeCost(2, out int gold);
        PotentialGoldTableManager.GetGradeComposeCost(3, out int missing);
        Assert.Equal((40, 0), (gold, missing));
        Assert.Equal(70, PotentialUpgradeTableManager.GetSlotUpgradeCost(2));
        Assert.Equal(0, PotentialUpgradeTableManager.GetSlotUpgradeCost(3));
    }

    [Fact]
    public void TranscendEnchantStartsAfterTheTenthEnchant()
    {
        WriteTable("transcendenchant", new[]
        {
            new { _weaponKind = 2, _grade = 4, _equipType = 1, _secretgrade = 1, _enchantNum = 11 },
            new { _weaponKind = 2, _grade = 4, _equipType = 1, _secretgrade = 2, _enchantNum = 11 },
        });
        var equip = new EquipTable { equipKind = 2, equipGrade = 4, equipType = 1, secretegrade = 2 };

        Assert.Same(TranscendEnchantManager.GetDataAtIndex(1), TranscendEnchantManager.instance.GetEnchant(equip, 11));
        Assert.Null(TranscendEnchantManager.instance.GetEnchant(equip, 10));
        Assert.Null(TranscendEnchantManager.instance.GetEnchant(equip, 12));
    }

    [Fact]
    public void SetTranscendMaximumDependsOnTheSecretGrade()
    {
        WriteTable("transcendtable", new[]
        {
            new { _equipType = (byte)EquipType.Set, _secretGrade = 1, _transcendMax = 7 },
            new { _equipType = (byte)EquipType.Set, _secretGrade = 2, _transcendMax = 9 },
            new { _equipType = (byte)EquipType.Normal, _secretGrade = 2, _transcendMax = 5 },
        });
        var manager = TranscendTableManager.instance;

        Assert.Equal(9, manager.GetTranscendMax(EquipType.Set, 2));
        Assert.Equal(0, manager.GetTranscendMax(EquipType.Set, 3));
        Assert.Equal(5, manager.GetTranscendMax(EquipType.Normal, 7));
    }

    [Fact]
    public void EnchantFormulaIsChosenBySuccessType()
    {
        WriteTable("levelenchantformular", new[]
        {
            new { _success = 0, _weight = 80, _value = 1f },
            new { _success = 1, _weight = 20, _value = 1.5f },
        });

        Assert.Equal(1.5f, levelEnchantFormularManager.GetLevelEnchantFormular(EXPSuccessType.Great).value);
        Assert.Null(levelEnchantFormularManager.GetLevelEnchantFormular(EXPSuccessType.Super));
    }

    [Fact]
    public void OverlapSkillIsFoundByGroupAndEquipLevel()
    {
        WriteTable("skilloverlaptable", new[]
        {
            new { _groupId = 30, _equipLevel = 1 },
            new { _groupId = 30, _equipLevel = 2 },
        });

        // GetData(group, level) is internal to the game assembly.
        var byLevel = typeof(SkillOverlapTableManager).GetMethod("GetData", BindingFlags.Static | BindingFlags.NonPublic, new[] { typeof(int), typeof(int) });
        Assert.Same(SkillOverlapTableManager.GetDataAtIndex(1), byLevel.Invoke(null, new object[] { 30, 2 }));
        Assert.Null(byLevel.Invoke(null, new object[] { 30, 3 }));
        Assert.Equal(1, SkillOverlapTableManager.GetData(30).equipLevel);
    }

    [Fact]
    public void RaidCostIsFoundByCountAndTheRowsAreTheMaximum()
    {
        WriteTable("raidcost", new[] { new { _count = 1 }, new { _count = 2 }, new { _count = 3 } });

        Assert.Same(RaidcostManager.GetDataAtIndex(1), RaidcostManager.GetCost(2));
        Assert.Null(RaidcostManager.GetCost(4));
        Assert.Equal(3, RaidcostManager.MaxCount());
    }

    [Fact]
    public void SmeltExchangeIsFoundByBaseMetalAndComposeType()
    {
        WriteTable("smeltexchangetable", new[]
        {
            new { _baseMetal = 12, _exchange = (int)SmeltMaterialComposeType.SmeltMaterialDismantle },
            new { _baseMetal = 12, _exchange = (int)SmeltMaterialComposeType.SmeltMaterialMix },
        });

        Assert.Same(SmeltExchangeTableManager.GetDataAtIndex(1), SmeltExchangeTableManager.GetItem(12, SmeltMaterialComposeType.SmeltMaterialMix));
        Assert.Null(SmeltExchangeTableManager.GetItem(13, SmeltMaterialComposeType.SmeltMaterialMix));
    }
}
