/*
 * Checks the inventory managers as the login and growth handlers use them. Creature, equipment and
 * item codes are hex strings, and the matching table rows give the stats and functions. A
 * creature's HP grows by its per-level value for each level above 1. Its equipment allows one worn
 * piece per category and grade. Item stacks take the server's count and are dropped at zero. The
 * divert item chosen depends on which items are held.
 */
using System.Collections.Generic;
using Xunit;

// The inventory as the login and growth handlers fill and change it.
public class InventoryStateTests : GameTest
{
    [Fact]
    public void CreatureTakesGradeSkillsAndStatsFromItsIdAndTable()
    {
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1232, _name = "Alf", _combatType = 1, _baseHp = 100, _hpf = 10, _skill0 = 7, _skill1 = 8 } });
        // The skill levels line up by slot with the table's skill0 and skill1, so skill 7 has
        // level 3 and skill 8 has level 1.
        var info = new CreatureInfo { crs_idx = 11, crs_code = "1232", crs_level = 5, skill_levels = new List<int> { 3, 1 } };
        InventoryCreatureManager.instance.AddOwnedCreature(new InventoryCreatureData(info));

        // 0x1235 differs from the owned 0x1232 only in its last digit, and the lookup still finds
        // the same creature.
        var creature = InventoryCreatureManager.instance.GetItemAsSameCreature(0x1235);
        Assert.Equal(2, creature.grade);
        Assert.Equal(1, creature.rebirthCount);
        Assert.Equal(JobType.Rock, creature.jobType);
        Assert.Equal(140, creature.maxHp);                    // 100 + 10 for each level above 1
        Assert.Equal(1, creature.skillIndex(8));
        Assert.Equal(3, creature.skillLevel(7));
        // Slot 2 has no skill in the table, so it gives -1.
        Assert.Equal(-1, creature.skillId(2));

        info.crs_level = 6;
        // Updating by instance id 11 changes the object already held. Level 6 then gives 100 + 10
        // × 5 = 150.
        Assert.Same(creature, InventoryCreatureManager.instance.UpdateItem(11, info));
        Assert.Equal(150, creature.maxHp);
    }

    [Fact]
    public void EquipmentIsWornOnePiecePerCategoryAndGrade()
    {
        WriteTable("equiptable", new[] { new { _equipId = 0x50, _equipCategory = 1, _equipGrade = 1 }, new { _equipId = 0x51, _equipCategory = 1, _equipGrade = 1 } });
        var creature = new InventoryCreatureData(new CreatureInfo { crs_idx = 3, crs_code = "1231", crs_level = 1 });
        InventoryCreatureManager.instance.AddItem(creature);
        InventoryEquipmentManager.instance.AddItem(new InventoryEquipmentData(new EquipmentInfo { equip_idx = 20, crs_idx = -1, equip_code = "50" }));
        InventoryEquipmentManager.instance.AddItem(new InventoryEquipmentData(new EquipmentInfo { equip_idx = 21, crs_idx = -1, equip_code = "51", belong_count = 2 }));

        creature.SetEquipment(20, false);
        // 0x50 and 0x51 share category 1 and grade 1, so wearing 21 takes 20 off.
        creature.SetEquipment(21, false);
        var worn = creature.GetEquipment((EquipCategory)1, 1);
        Assert.Equal(21, worn.instanceId);
        // belong_count 2 marks the piece as belonging to the creature.
        Assert.True(worn.isBelong());
        Assert.False(InventoryEquipmentManager.instance.GetItem(20).isWeared());

        creature.UnSetEquipment(21);
        Assert.Null(creature.GetEquipment((EquipCategory)1, 1));
    }

    [Fact]
    public void ItemStacksTakeTheServersTotalAndGoAtZero()
    {
        WriteTable("itemdata", new[] { new { _itemId = 0x10, _function = (int)ItemFunctionType.PerpectGene }, new { _itemId = 1179650, _function = 0 } });
        var items = InventoryItemManager.instance;
        items.UpdateItem(new ItemInfo { item_idx = 1, item_code = "10", item_count = 4 });
        items.UpdateItem(new ItemInfo { item_idx = 2, item_code = "10", item_count = 3 });
        Assert.Equal(7, items.GetItemCount(ItemFunctionType.PerpectGene));
        // A count of 0 returns null and removes stack 1, which leaves only stack 2's 3.
        Assert.Null(items.UpdateItem(new ItemInfo { item_idx = 1, item_code = "10", item_count = 0 }));
        Assert.Equal(3, items.GetItemCount(0x10));

        // With no divert items held the diamond item is chosen.
        Assert.Equal(InventoryItemManager.DiamondItemID, items.GetEnableDivertItemID(2));
        items.UpdateItem(new ItemInfo { item_idx = 3, item_code = "120000", item_count = 1 });
        Assert.Equal(InventoryItemManager.PerfectDivertItemID, items.GetEnableDivertItemID(2));
        items.UpdateItem(new ItemInfo { item_idx = 4, item_code = "120002", item_count = 1 });
        // The item code "120002" read as hex is 0x120002 = 1179650, the id of the table row with
        // function 0.
        Assert.Equal(1179650, items.GetEnableDivertItemID(2));
    }
}
