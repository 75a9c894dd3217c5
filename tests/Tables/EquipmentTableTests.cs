/*
 * Checks how the enchant material probability, transcend enchant and transcend maximum rows are
 * chosen from an item's grade, quality, kind and secret grade.
 */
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
        // A grade 6 material differs from base grade 3 by 3, and no row has that grade difference.
        Assert.Null(manager.GetTable(3, 5, 6, 2));
    }

    [Fact]
    public void TranscendEnchantStartsAfterTheTenthEnchant()
    {
        WriteTable("transcendenchant", new[]
        {
            new { _weaponKind = 2, _grade = 4, _equipType = 1, _secretgrade = 1, _enchantNum = 11 },
            new { _weaponKind = 2, _grade = 4, _equipType = 1, _secretgrade = 2, _enchantNum = 11 },
        });
        // Each field lines up with a row column: kind with _weaponKind, then grade and type, and
        // secret grade 2 picks row 1 over row 0.
        var equip = new EquipTable { equipKind = 2, equipGrade = 4, equipType = 1, secretegrade = 2 };

        Assert.Same(TranscendEnchantManager.GetDataAtIndex(1), TranscendEnchantManager.instance.GetEnchant(equip, 11));
        // Only the enchant number 11 in the rows matches; 10 and 12 find nothing.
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
        // Set rows match on secret grade, so grade 3 with no row gives 0; the one Normal row
        // answers secret grade 7 with 5.
        Assert.Equal(0, manager.GetTranscendMax(EquipType.Set, 3));
        Assert.Equal(5, manager.GetTranscendMax(EquipType.Normal, 7));
    }
}
