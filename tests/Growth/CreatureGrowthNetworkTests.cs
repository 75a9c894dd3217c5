/*
 * Tests hero growth requests, namely skill level-up, rebirth, potential rerolls and experience
 * merge, against one hero with known starting values. The hero is level 4, holds a slot-70
 * potential with code 300, and has monsters 1 and 2 as material, while the lord holds 1000 gold.
 * Replies are read back through the hero, the lord and ItemTransfromResultContainer, which keeps
 * before-and-after values for results.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CreatureGrowthNetworkTests : NetworkTest
{
    NetworkManager StartWithHero()
    {
        // Both rows share skills 7 and 8. 0x1232 is the creature the rebirth reply turns the hero
        // into.
        WriteTable("creaturedata", new[]
        {
            new { _creatureId = 0x1231, _name = "Alf", _skill0 = 7, _skill1 = 8 },
            new { _creatureId = 0x1232, _name = "Alf", _skill0 = 7, _skill1 = 8 },
        });
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        LordUserManager.instance.lordUser.gold = 1000;
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo
        {
            crs_idx = 11, crs_code = "1231", crs_level = 4, experience = 100, skill_levels = new List<int> { 1, 1 },
            potentials = new List<PotentialInfo> { new PotentialInfo { idx = 70, pt_no = 1, pt_code = 300 } },
        }));
        for (int i = 1; i <= 2; ++i)
            InventoryMonsterManager.instance.AddItem(new InventoryMonsterData(new MonsterInfo { mon_idx = i, mon_code = "2001" }));
        return network;
    }

    static InventoryCreatureData Hero { get { return InventoryCreatureManager.instance.GetItem(11L); } }

    [Fact]
    public void ASkillLevelUpRaisesTheSkillAndSpendsTheGene()
    {
        // skill_levels follows the order _skill0, _skill1, so [1, 2] raises skill 8 to 2, and the
        // gene count takes the reply's 3.
        Reply("SKILL_LEVELUP_CREATURE", "{ \"creature\": { \"crs_idx\": 11, \"crs_code\": \"1231\", \"crs_level\": 4, \"skill_levels\": [ 1, 2 ] }, " +
            "\"gene_info\": { \"gene_code\": \"1231\", \"gene_count\": 3 } }");
        var network = StartWithHero();

        network.SendSkillLevelupCreature(0x1231, 8);

        Assert.True(RunUntil(() => Hero.skillLevel(8) == 2));
        Assert.Equal(3, GeneDataManager.instance.GetGeneData(0x1231).haveCount);
        // The skill is sent as the string "8".
        Assert.Equal("8", server.ReceivedPackets()[0]["skill_code"].ToString());
    }

    [Fact]
    public void ARebirthRaisesTheGradeAndSpendsTheGoldAndMonsters()
    {
        Reply("REBIRTH_CREATURE", "{ \"rebirth_creature\": { \"crs_idx\": 11, \"crs_code\": \"1232\", \"crs_level\": 1 }, " +
            "\"lord_info\": { \"gold\": 400 }, \"stuff_idx\": [ 1, 2 ] }");
        var network = StartWithHero();

        network.SendRebirthCreature(11);

        Assert.True(RunUntil(() => Hero.grade == 2));
        Assert.Equal(400, LordUserManager.instance.lordUser.gold);
        // stuff_idx lists the monsters used up, so monster 1 is gone.
        Assert.Null(InventoryMonsterManager.instance.GetItem(1L));
        var result = ItemTransfromResultContainer.instance.creatureRebirthResult;
        // costGold 600 is the 1000 gold held before minus the 400 in the reply. pastGrade 1 is the
        // grade before rebirth.
        Assert.Equal(600, result.costGold);
        Assert.Equal(1, result.pastGrade);
    }

    [Fact]
    public void APotentialRerollIsStagedAndTheKeptOneReplacesTheSlot()
    {
        Reply("GRADEUP_CREATURE", "{ \"lord_info\": { \"manastone\": 20 }, \"potential_info\": { \"idx\": 70, \"pt_no\": 1, \"pt_code\": 305 } }");
        Reply("SELLECT_GRADEUP_CREATURE", "{ \"potential_info\": { \"idx\": 70, \"pt_no\": 1, \"pt_code\": 305 } }");
        var network = StartWithHero();

        network.SendPotentialRenovate(11, 70);

        var result = ItemTransfromResultContainer.instance.creatureUpgradeResult;
        // The reroll is staged in afterPotentials, and the hero keeps code 300 until the selection
        // is confirmed.
        Assert.True(RunUntil(() => result.afterPotentials.Count == 1));
        Assert.Equal(305, result.afterPotentials[0].dataID);
        Assert.Equal(300, Hero.potentials[0].dataID);
        Assert.Equal(20, LordUserManager.instance.lordUser.manaStone);

        network.SendSelectPotentialGradeUPCreature(11, 70);

        Assert.True(RunUntil(() => Hero.potentials[0].dataID == 305));
    }

    [Fact]
    public void TenRerollsAreStagedAndThePickedOneReplacesTheSlot()
    {
        // Ten candidates for slot 70, with codes 310 to 319.
        var candidates = string.Join(", ", Enumerable.Range(0, 10).Select(i => "{ \"idx\": 70, \"pt_no\": 1, \"pt_code\": " + (310 + i) + " }"));
        Reply("GRADEUP_MULTI_CREATURE", "{ \"lord_info\": { \"manastone\": 5 }, \"potential_info\": { \"idx\": 90, \"crs_idx\": 11, \"pt_no\": 1, \"is_update\": true, \"potentials\": [ " + candidates + " ] } }");
        Reply("SELLECT_GRADEUP_MULTI_CREATURE", "{ \"potential_info\": { \"idx\": 70, \"pt_no\": 1, \"pt_code\": 313 } }");
        var network = StartWithHero();

        network.SendPotential10Renovate(11, 70);

        var result = ItemTransfromResultContainer.instance.creatureUpgradeResult;
        Assert.True(RunUntil(() => result.afterPotentials.Count == 10));
        // potentialMulitiID takes the reply's idx of 90, which the selection request then sends
        // back.
        Assert.Equal(90, result.potentialMulitiID);
        Assert.Equal(300, Hero.potentials[0].dataID);

        // Index 3 picks code 313 (310 + 3) and is sent as selected_num 4, one higher.
        network.SendSelectPotentialGradeUP10Creature(11, 70, result.potentialMulitiID, 3);

        Assert.True(RunUntil(() => Hero.potentials[0].dataID == 313));
        Assert.Equal(4, (int)server.ReceivedPackets()[1]["selected_num"]);
    }

    [Fact]
    public void AnExpMergeLevelsTheHeroAndUsesUpTheMonsters()
    {
        // s_result 1 is expected to give ResultType.Great, and left_gold 700 replaces the 1000
        // gold.
        Reply("SUMEXP_CREATURE", "{ \"left_gold\": 700, \"left_cash_gold\": 0, \"s_result\": 1, " +
            "\"creature\": { \"crs_idx\": 11, \"crs_code\": \"1231\", \"crs_level\": 6, \"experience\": 400 } }");
        var network = StartWithHero();

        network.SendSumExpCreature(11, new List<long> { 1, 2 });

        Assert.True(RunUntil(() => Hero.level == 6));
        Assert.Equal(400, Hero.exp);
        Assert.Equal(700, LordUserManager.instance.lordUser.gold);
        Assert.Null(InventoryMonsterManager.instance.GetItem(2L));
        var result = ItemTransfromResultContainer.instance.creatureEXPResult;
        Assert.Equal(ResultType.Great, result.resultType);
        // pastLevel keeps the level of 4 from before the merge.
        Assert.Equal(4, result.pastLevel);
    }

    [Fact]
    public void AFailedRerollTellsTheScreenAsWellAsTheAlarm()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_OUT_OF_SERVICE\": \"The server is resting.\" }");
        Reply("GRADEUP_CREATURE", "{ \"ERROR\": 103 }");
        var network = StartWithHero();
        bool failed = false;
        // |= keeps the flag set once a PotentialFailUpgrade event arrives, even if other events
        // follow.
        EventGenerator.instance.OnInventoryCreature += (type, id, ok) => failed |= type == CreatureInventoryEventType.PotentialFailUpgrade;

        network.SendPotentialRenovate(11, 70);

        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("The server is resting.")));
        Assert.True(failed);
        // The failed reroll leaves the slot at code 300.
        Assert.Equal(300, Hero.potentials[0].dataID);
    }
}
