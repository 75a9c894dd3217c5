/*
 * Drives the grade-up, experience and upgrade result holders through the steps a growth handler
 * takes: snapshot the base item, change the inventory as a reply would, then record the item
 * again. Each test reads its result from the shared ItemTransfromResultContainer, which GameTest
 * clears along with every other static _instance before the test runs.
 */
using Xunit;

// The growth results as the handlers fill them: before the reply is applied, then after.
public class ResultStateTests : GameTest
{
    [Fact]
    public void GradeUpResultKeepsThePieceAsItWasAndTheMaterialSpent()
    {
        var equipment = InventoryEquipmentManager.instance;
        equipment.AddItem(new InventoryEquipmentData(new EquipmentInfo { equip_idx = 1, equip_code = "50", enchant_cnt = 3 }));
        equipment.AddItem(new InventoryEquipmentData(new EquipmentInfo { equip_idx = 2, equip_code = "50" }));
        var result = ItemTransfromResultContainer.instance.equipmentGradeUPResult;

        var piece = equipment.GetItem(1);
        // Set before UpdateItem raises the enchant to 11, so postBaseEquipment still reporting 3
        // shows the result kept its own snapshot, not the live piece.
        result.SetPostBaseEquipment(piece);
        // Recorded before RemoveItem: the result still answers instanceId 2 after the inventory
        // returns null for it.
        result.AddMaterialEquipment(2);
        equipment.RemoveItem(2);
        equipment.UpdateItem(new EquipmentInfo { equip_idx = 1, equip_code = "50", enchant_cnt = 11 });
        result.SetCurrentBaseEquipment(piece);

        Assert.Equal(11, piece.enchantCount);
        Assert.True(piece.IsTranscend());
        Assert.Equal(3, result.postBaseEquipment.enchantCount);
        Assert.Equal(11, result.currentBaseEquipment.enchantCount);
        Assert.Equal(2, result.materialEquipments[0].instanceId);
        Assert.Null(equipment.GetItem(2));
    }

    [Fact]
    public void ExpResultKeepsTheLevelsBeforeAndAfterTheMerge()
    {
        var creatures = InventoryCreatureManager.instance;
        var info = new CreatureInfo { crs_idx = 5, crs_code = "1231", crs_level = 4 };
        creatures.AddItem(new InventoryCreatureData(info));
        var result = ItemTransfromResultContainer.instance.creatureEXPResult;

        result.SetPostBaseCreature(creatures.GetItem(5L));
        info.crs_level = 7;
        creatures.UpdateItem(5, info);
        // pastLevel stays 4 although the same CreatureInfo was changed to level 7 and passed back
        // to UpdateItem.
        result.SetCurrentBaseCreature(creatures.GetItem(5L));
        Assert.Equal(4, result.pastLevel);
        Assert.Equal(7, result.currentLevel);
    }

    [Fact]
    public void UpgradeResultKeepsCopiesOfTheCandidatesAndPicksTheStrongest()
    {
        var result = ItemTransfromResultContainer.instance.creatureUpgradeResult;
        result.Clear();
        var candidate = new PotentialData();
        int[] powers = { 10, 30, 20 };
        for (int i = 0; i < powers.Length; ++i)
        {
            // One PotentialData is refilled on each pass and ends at code 102; afterPotentials[1]
            // still reading 101 shows SetAfterBaseCreature stored a copy.
            candidate.CopyPotential(new PotentialInfo { pt_no = 1, pt_code = 100 + i });
            result.SetAfterBaseCreature(candidate);
            result.afterCombatPower.Add(powers[i]);
        }
        // Powers 10, 30 and 20: the highest, 30, sits at index 1.
        Assert.Equal(1, result.GetHigherPowerIndex());
        Assert.Equal(101, result.afterPotentials[1].dataID);
    }
}
