/*
 * Tests costume, soul gear and attack-team requests on one seeded hero, instance 11 of creature
 * 0x1231, with five of item 0x40. Each test queues its replies, then sends requests in order and
 * polls until the inventory managers show the server's new ownership, counts or team members.
 */
using System.Linq;
using Xunit;

public class CostumeSoulGearTeamNetworkTests : NetworkTest
{
    NetworkManager StartWithHero()
    {
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1231, _name = "Alf" } });
        WriteTable("costumedata", new[] { new { _costumeNumber = 1001, _creatureId = 0x1231 }, new { _costumeNumber = 1002, _creatureId = 0x1231 } });
        WriteTable("soulgeartable", new[] { new { _soulGearId = 0x700, _creatureId = 0x1231, _parts = 1 } });
        WriteTable("itemdata", new[] { new { _itemId = 0x40, _function = 0 } });
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 11, crs_code = "1231", crs_level = 1 }));
        InventoryItemManager.instance.UpdateItem(new ItemInfo { item_idx = 1, item_code = "40", item_count = 5 });
        return network;
    }

    /// <summary>
    /// Looked up on each access, so assertions see whatever entry the manager holds after a reply.
    /// </summary>
    static InventoryCreatureData Hero { get { return InventoryCreatureManager.instance.GetItem(11L); } }

    [Fact]
    public void SettingACostumePutsItOnTheHeroAndTakesTheOldOneOff()
    {
        // crs_idx -1 in unset_costume marks costume 41 as no longer worn.
        Reply("SET_COSTUME", "{ \"unset_costume\": { \"costume_idx\": 41, \"crs_idx\": -1, \"costume_code\": \"1002\" }, " +
            "\"set_costume\": { \"costume_idx\": 40, \"crs_idx\": 11, \"costume_code\": \"1001\" } }");
        var network = StartWithHero();
        var costumes = InventoryCostumeManager.instance;
        costumes.AddItem(new InventoryCostumeData(new CostumeInfo { costume_idx = 40, crs_idx = -1, costume_code = "1001" }));
        costumes.AddItem(new InventoryCostumeData(new CostumeInfo { costume_idx = 41, crs_idx = 11, costume_code = "1002" }));
        // Costume 41 starts on the hero, so setting 40 must also free 41.
        Hero.SetCostome(costumes.GetItem(41L));

        network.SendSetCostume(11, 40);

        Assert.True(RunUntil(() => Hero.costume != null && Hero.costume.instanceId == 40));
        Assert.Equal(11, costumes.GetItem(40L).creatureInstanceID);
        Assert.Equal(-1, costumes.GetItem(41L).creatureInstanceID);
    }

    [Fact]
    public void ASoulGearIsMadeSetOnTheHeroAndEnchanted()
    {
        Reply("SOULGEAR_MAKE", "{ \"soulgear\": { \"sg_idx\": 60, \"crs_idx\": -1, \"sg_code\": \"700\" }, \"item_list\": [ { \"item_idx\": 1, \"item_code\": \"40\", \"item_count\": 2 } ] }");
        Reply("SOULGEAR_SET", "{ \"soulgears\": [ { \"sg_idx\": 60, \"crs_idx\": 11, \"sg_code\": \"700\" } ] }");
        Reply("SOULGEAR_ENCHANT", "{ \"is_win\": true, \"lord_info\": { \"gold\": 50 }, \"item_list\": [ { \"item_idx\": 1, \"item_code\": \"40\", \"item_count\": 1 } ], " +
            "\"soulgear\": { \"sg_idx\": 60, \"crs_idx\": 11, \"sg_code\": \"700\", \"enchant_cnt\": 1 } }");
        var network = StartWithHero();
        var gears = InventorySoulGearManager.instance;

        network.SendSoulGearMake(0x700, 1);
        Assert.True(RunUntil(() => gears.GetItem(60L) != null));
        // item_list sets the count of item 0x40 to 2 instead of subtracting from 5.
        Assert.Equal(2, InventoryItemManager.instance.GetItemCount(0x40));

        network.SendSetSoulGear(11, 60);
        // The gear's table row has _parts 1, which the assertion reads as SoulGearParts.Weapon.
        Assert.True(RunUntil(() => Hero.GetActiveSoulGear(SoulGearParts.Weapon) != null));

        network.SendSoulGearEnchant(60, 1);
        Assert.True(RunUntil(() => gears.GetItem(60L).enchantCount == 1));
        Assert.Equal(50, LordUserManager.instance.lordUser.gold);
        // Gold and the item count take the reply's values, 50 and 1.
        Assert.Equal(1, InventoryItemManager.instance.GetItemCount(0x40));
    }

    [Fact]
    public void SavingTheTeamsSetsTheMembersAndANameIsSaved()
    {
        Reply("SET_ATTACK_TEAM_NAME", "{ }");
        var network = StartWithHero();
        // There are 25 slots, all -1 except index 5, which holds hero 11. Because that index
        // becomes member 0 of team 1, teams are laid out five slots each.
        var teams = Enumerable.Repeat(-1L, 25).ToArray();
        teams[5] = 11;
        bool renamed = false;
        // Records whether the latest save event was a name change.
        EventGenerator.instance.OnUpdateAttackTeamSave += kind => renamed = kind == AttackTeamSaveKind.ChangeTeamName;

        network.SendSaveAttackTeam(1, teams);

        Assert.True(RunUntil(() => AttackTeamManager.instance.GetMember(1, 0) == 11));
        Assert.Equal(1, AttackTeamManager.instance.playedTeamIndex);

        network.SendSetAttackTeamName(1, "Raiders");

        Assert.True(RunUntil(() => renamed));
        Assert.Equal("Raiders", server.ReceivedPackets()[1]["team_name"].ToString());
    }
}
