using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	static SkillEffectTable Effect(SkillEffectType type, float value, SkillAffectedType kind = SkillAffectedType.Buff, int precondition = 0)
	{
		return UnitySerialization.Deserialize<SkillEffectTable>(
			$"{{\"_skillEffectType\":{(byte)type},\"_skillAffectedType\":{(byte)kind},\"_effectValue\":{value},\"_effectValueFactor\":10,\"_precondition\":{precondition}}}");
	}

	[Fact]
	public void StatsAddTheLevelGrowthTheEffectsAndThePotentials()
	{
		WriteTable("creaturedata", new[] { new { _creatureId = 0x1001, _baseAttackPoint = 100, _apf = 5f, _baseHp = 1000, _creatureType = 1 } });
		var npc = new GameObject("npc").AddComponent<Npc>();
		npc.Init(CreatureDataManager.GetData(0x1001));

		Assert.Equal(CharacterType.Npc, npc.characterType);
		Assert.Equal(JobType.Rock, npc.data.jobType);
		Assert.Equal(1000f, npc.stats.hp);

		// Level 3: two effects (value 20 + 10 per level above the first), one waiting for its precondition.
		npc.effects.AddEffect(new StatusEffect(Effect(SkillEffectType.APUpConst, 20), 3, npc));
		npc.effects.AddEffect(new StatusEffect(Effect(SkillEffectType.APUpConst, 20, precondition: 1), 3, npc));
		npc.effects.AddEffect(new StatusEffect(Effect(SkillEffectType.APUpRate, 0.1f), 1, npc));
		npc.data.AddPotentialValue(PotentialType.APConstUp, 10);
		var log = new GameLogObject();

		// (100 + 40 + 10 + 5 from the cast) * (1 + 0.1 + 0.4 from the cast)
		Assert.Equal(232.5f, npc.stats.CalculateAP(5, 0.4f, log), 3);
		Assert.Contains("[AP]", log.ToString());
		Assert.Single(npc.effects.GetAllTakableEffects(SkillEffectType.APUpConst));
	}

	[Fact]
	public void ADeadUnitDiesLeavesItsCampAndIsPassedBy()
	{
		var stage = new GameObject("stage").AddComponent<GameStage>();
		var unit = new GameObject("unit").AddComponent<Monster>();
		unit.Init(UnitySerialization.Deserialize<CreatureData>("{\"_baseHp\":50}"));
		var ally = new GameObject("ally").AddComponent<Monster>();
		ally.Init(UnitySerialization.Deserialize<CreatureData>("{\"_baseHp\":50,\"_coopertaion\":1}"));
		var foe = new GameObject("foe").AddComponent<Monster>();
		stage.GetCamp(GameCampType.Player).Add(unit);
		stage.GetCamp(GameCampType.Player).Add(ally);
		stage.GetCamp(GameCampType.Opponent0).Add(foe);
		Assert.True(unit.IsOpponent(foe) && unit.IsAlly(ally) && !unit.IsOpponent(ally));
		Assert.True(unit.camp.CanCoopPlayInCamp(unit, foe));

		int died = 0;
		unit.OnDie += c => died++;
		unit.stats.hp = 0;
		unit.states.PushToBack<AttackState>(unit, new object[0]);
		UnityEngine.Player.Frame();   // the attack ends: a unit without health goes on to die
		UnityEngine.Player.Frame();   // its death plays and it leaves

		Assert.Equal(1, died);
		Assert.True(BattleManager.instance.IsDestroyForAction(unit));
		Assert.Equal(1, stage.GetCamp(GameCampType.Player).Count);
		Assert.False(ally.camp.CanCoopPlayInCamp(ally, foe));
	}

	[Fact]
	public void TheScenarioReportsItsMainMissionOnceAndTheTurnsAreCounted()
	{
		var go = new GameObject("stage");
		go.AddComponent<GameStage>();
		var missions = go.AddComponent<GameMissionManager>();
		var scenario = go.AddComponent<MissionScenario>();
		var counter = go.AddComponent<GameMissionEvent>();
		UnityEngine.Player.Frame();   // the manager sets its steps up

		GameStage.instance.UpdateCampEndTurn(GameCampType.Player, 3);
		scenario.ScenarioMissionClear();
		GameStage.instance.ResurrectionPlayerCamp(false);   // too late: the main mission is decided

		Assert.Equal(SubMissionJudge.Succeed, missions.mainMissionJudge);
		Assert.Equal(3, counter.currentTurn);
	}
}
