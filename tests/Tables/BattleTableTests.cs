using UnityEngine;
using Xunit;

public class BattleTableTests : GameTest
{
    class Unit : Character
    {
        public void Play(LordType lord) { data = new CreatureDataContainer { lordType = lord }; }
    }

    [Fact]
    public void OffenseFactorAddsTheBonusOfTheCastersOwnLord()
    {
        WriteTable("cooperationgrade", new[] { new { _cooperationGradeAttack = 1f }, new { _cooperationGradeAttack = 1.2f } });
        new GameObject("GameRule").AddComponent<GameRule>();
        LordUserManager.instance.lordData.lordMasteryPower.coOpGradeAttackLordBonus = 0.1f;
        var hero = new GameObject("hero").AddComponent<Unit>();
        hero.Play(LordType.MyLord);
        var monster = new GameObject("monster").AddComponent<Unit>();
        monster.Play(LordType.MonsterLord);

        Assert.Equal(1.3f, CooperationGradeManager.GetOffenseFactor(hero, 1), 5);
        Assert.Equal(1.2f, CooperationGradeManager.GetOffenseFactor(monster, 1), 5);
    }

    [Fact]
    public void StreakBuffSkillClampsTheStreakToTheTypesLongest()
    {
        WriteTable("consecutivebuff", new[]
        {
            new { _buffType = 1, _consecutiveNo = 1, _skillId = 11 },
            new { _buffType = 1, _consecutiveNo = 3, _skillId = 13 },
            new { _buffType = 2, _consecutiveNo = 1, _skillId = 21 },
        });
        var manager = ConsecutiveBuffManager.instance;

        Assert.Equal(13, manager.GetSkillId((ConsecutiveBuffType)1, 5));
        Assert.Equal(-1, manager.GetSkillId((ConsecutiveBuffType)1, 2));   // no row for a streak of 2
        Assert.Equal(-1, manager.GetSkillId((ConsecutiveBuffType)3, 1));   // a type with no rows
        Assert.Same(ConsecutiveBuffManager.GetDataAtIndex(2), ConsecutiveBuffManager.GetData(21));
    }

    [Fact]
    public void DungeonTablesFindStagesAndBosses()
    {
        WriteTable("infinitydungeondata", new[] { new { _stageId = 0x600101, _mapPrefeb = "map_a", _miNo = 2 } });
        WriteTable("guildraidbosstable", new[] { new { _spawnGroupId = 1, _monsterId = 0x7771 }, new { _spawnGroupId = 2, _monsterId = 0x7781 } });

        Assert.Equal("map_a", InfinityDungeonDataManager.instance.GetInfinityDungeonData(0x600101).mapPrefeb);
        Assert.Null(InfinityDungeonDataManager.instance.GetInfinityDungeonData(0x600102));
        Assert.Same(GuildRaidBossTableManager.GetData(2), GuildRaidBossTableManager.GetDataWithCreatureID(0x7781));
        Assert.Null(GuildRaidBossTableManager.GetDataWithCreatureID(2));
    }
}
