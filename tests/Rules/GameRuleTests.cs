/*
 * Checks the static rules in GameRule against small hand-written tables. The cases are entry and
 * unlock by cleared dungeons, stamina and cash costs after discounts, rebirth preconditions, and
 * the damage of one skill. Each test writes only the table rows its rule reads, then changes
 * manager state and asserts the rule's answer before and after.
 */
using System;
using UnityEngine;
using Xunit;

public class GameRuleTests : GameTest
{
	[Fact]
	public void RegionsMissionsAndMenusOpenWhenTheirDungeonIsCleared()
	{
		WriteTable("regiondata", new object[] { new { _regionId = 0x101, _regionType = 0 }, new { _regionId = 0x102, _regionType = 0 } });
		WriteTable("dungeondata", new object[]
		{
			new { _dgId = 0x101010, _regionId = 0x101 }, new { _dgId = 0x101011, _regionId = 0x101 }, new { _dgId = 0x102010, _regionId = 0x102 },
		});
		// The route runs 101010 to 102010, so region 102 can be entered only after 101010 is
		// cleared.
		WriteTable("routedata", new object[]
		{
			new { _dgId = 0x101010, _regionId = 0x101, _predgId = -1, _nextdgId = 0x102010 },
			new { _dgId = 0x102010, _regionId = 0x102, _predgId = 0x101010, _nextdgId = -1 },
		});

		Assert.True(GameRule.CanRegionEnter(0x101));
		Assert.False(GameRule.CanRegionEnter(0x102));                       // its route starts after 101010
		Assert.False(GameRule.CanMissionDungeonEnter(0x101011));            // sub mission 1 needs the main one
		Assert.False(GameRule.CanOpenMenuByDungeonClear(MenuLockType.Shop)); // the shop opens with 101010

		// Clearing 101010 opens region 102, its sub mission and the shop, but not PVP.
		DungeonManager.instance.AddDungeonClear(new ClearStageInfo(0x101010));
		Assert.True(GameRule.CanRegionEnter(0x102));
		Assert.True(GameRule.CanMissionDungeonEnter(0x101011));
		Assert.True(GameRule.CanOpenMenuByDungeonClear(MenuLockType.Shop));
		Assert.False(GameRule.CanOpenMenuByDungeonClear(MenuLockType.PVP));
	}

	[Fact]
	public void StaminaTakesBothEventDiscountsAndTheFinishOfAnExpeditionItsLevelsShare()
	{
		var rule = new GameObject("GameRule").AddComponent<GameRule>();
		WriteTable("dungeondata", new object[] { new { _dgId = 0x101010, _regionId = 0x101, _costStamina = 10 }, new { _dgId = 0x600110, _regionId = 0x600, _costStamina = 8 } });
		var now = DateTime.Now;
		// The first event names region 101 and dungeon 101010, the second only the region; both
		// cover 101010, so its cost is discounted twice.
		EventManager.instance.AddEvent(new GameEventInfo(new EventTable { idx = 1, region_code = "101", dg_code = "101010", start_date = now.AddDays(-1), end_date = now.AddDays(1), cost_stamina_rate = 0.25f }));
		EventManager.instance.AddEvent(new GameEventInfo(new EventTable { idx = 2, region_code = "101", start_date = now.AddDays(-1), end_date = now.AddDays(1), cost_stamina_rate = 0.25f }));
		DungeonInfinityManager.instance.AddDungeonClear(new InfinityClear { yymm = 2405, dg_code = "600110" });

		Assert.Equal(5, GameRule.GetDungeonCost(0x101010));   // 10 * 0.75 = 7, 7 * 0.75 = 5
		Assert.Equal(0, GameRule.GetDungeonCost(0x600110));   // a cleared infinity dungeon is free

		WriteTable("shopdata", new[] { new { _shopId = 0x120001, _count = 10, _gamecashPrice = 5 } });
		WriteTable("expeditionleveltable", new object[] { new { _expeditionLevel = 1, _slot = 1 }, new { _expeditionLevel = 2, _slot = 2, _completeCost = 0.2f } });
		// Level 2 picks the row whose _completeCost of 0.2 is the fifth taken off the finishing
		// cash.
		ExpeditionManager.instance.expeditionLevel = 2;
		Assert.Equal(12, rule.CashForFinishExpedition(1500f));   // 3 started units of 600 at 5, less a fifth

		// Pins the mastery reset cost at three points: 0 gives 2000, 4 gives 10000 and 30 gives
		// 50000.
		Assert.Equal(new[] { 2000, 10000, 50000 }, new[] { GameRule.GetCostForMateryReset(0), GameRule.GetCostForMateryReset(4), GameRule.GetCostForMateryReset(30) });
	}

	[Fact]
	public void RebirthNeedsTheCreatureItsNextRowAndThatRowsLevel()
	{
		WriteTable("creaturedata", new[] { new { _creatureId = 0x1231 }, new { _creatureId = 0x1232 } });
		// The single rebirth row turns 1231 into 1232 at grade 1 and asks for level 30.
		WriteTable("creaturerebirth", new[] { new { _creatureId = 0x1231, _creatureId2 = 0x1232, _grade = 1, _level = 30 } });
		var creatures = InventoryCreatureManager.instance;
		var young = new CreatureInfo { crs_idx = 7, crs_code = "1231", crs_level = 29 };
		creatures.AddItem(new InventoryCreatureData(young));
		creatures.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 8, crs_code = "1232", crs_level = 30 }));
		string message;

		// Idx 9 is not in the inventory, so the creature is not found.
		Assert.False(GameRule.CanRebirthCreature(9, true, out message));
		Assert.Equal(StringTableManager.GetString(ErrorCodes.ERROR_NOT_FOUND_CREATURE_CODE), message);
		// Level 29 is one short of the row's level 30.
		Assert.False(GameRule.CanRebirthCreature(7, true, out message));
		Assert.Equal(StringTableManager.GetString(ClientMessage.LowLevel), message);
		Assert.False(GameRule.CanRebirthCreature(8, true, out message));   // no grade 2 row: reborn as far as it goes
		Assert.Equal(StringTableManager.GetString(ErrorCodes.ERROR_MAX_REBIRTH_COUNT), message);

		young.crs_level = 30;
		// Stores the raised level under idx 7 before the check runs again.
		creatures.UpdateItem(7, young);
		Assert.True(GameRule.CanRebirthCreature(7, true, out message));
		Assert.Equal(string.Empty, message);
	}

	[Fact]
	public void DamageIsAttackTimesEffectThenJobHeightAndDefence()
	{
		new GameObject("GameRule").AddComponent<GameRule>();
		WriteTable("creaturedata", new object[]
		{
			new { _creatureId = 0x2001, _baseAttackPoint = 100, _mastery = 1f, _creatureType = (byte)JobType.Rock },
			new { _creatureId = 0x2002, _baseHp = 1000, _baseDr = 0.25f, _creatureType = (byte)JobType.Scissors },
		});
		WriteTable("creaturetype", new[] { new { _meleeAttack = 1f, _rangeAttack = 1.2f, _magicAttack = 0.8f } });   // the rock's wheel
		WriteTable("regiondata", new[] { new { _regionId = 0x101, _regionType = 0 } });
		// Region 0x101 is written as a normal-type region.
		DungeonManager.instance.curRegionId = 0x101;   // a story region: no event dungeon bonus
		var caster = new GameObject("caster").AddComponent<Npc>();
		caster.Init(CreatureDataManager.GetData(0x2001));
		var target = new GameObject("target").AddComponent<Npc>();
		target.Init(CreatureDataManager.GetData(0x2002));
		// The target stands on a tile at the default index, below the caster's tile at indexY 1.
		target.assets.tile = new GameMapTile();
		var effect = UnitySerialization.Deserialize<SkillEffectTable>($"{{\"_skillEffectType\":{(byte)SkillEffectType.Damage},\"_effectValue\":1.2,\"_effectValueFactor\":0.3}}");
		var skill = new Skill(UnitySerialization.Deserialize<SkillData>("{}"), 2, new[] { effect });

		var powers = GameRule.CalculateCastPower(caster, new GameMapTile { indexY = 1 }, skill, target, SkillAttackType.Ordinary);

		// 100 AP * (1.2 + 0.3 for level 2) * 1.2 rock on scissors * 1.2 from above * (1 - 0.25 defence)
		var power = Assert.Single(Assert.Single(powers).epInfos);
		// Traced: 100 × 1.5 = 150, × 1.2 = 180 for rock on scissors, × 1.2 = 216 from above, ×
		// 0.75 = 162, matched to three decimals.
		Assert.Equal(162f, power.finalPower, 3);
		Assert.False(power.isDodged || power.isCritical);
	}
}
