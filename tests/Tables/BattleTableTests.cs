/*
 * Checks two battle lookups against small written tables: the cooperation grade attack factor of a
 * caster and the consecutive buff skill of a streak.
 */
using UnityEngine;
using Xunit;

public class BattleTableTests : GameTest
{
    /// <summary>
    /// Character whose Play gives it a data container holding only a lord type, enough to tell the
    /// caster's side.
    /// </summary>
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

        // Grade 1 reads row 1, 1.2; the hero under MyLord adds the lord's 0.1 bonus for 1.3, while
        // the monster lord gets the bare 1.2.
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

        // Type 1's longest streak is 3, so a streak of 5 takes the row for 3, skill 13.
        Assert.Equal(13, manager.GetSkillId((ConsecutiveBuffType)1, 5));
        Assert.Equal(-1, manager.GetSkillId((ConsecutiveBuffType)1, 2));   // no row for a streak of 2
        Assert.Equal(-1, manager.GetSkillId((ConsecutiveBuffType)3, 1));   // a type with no rows
    }
}
