/*
 * Checks the equipment rules in GameRule against small equipment and creature tables and items
 * added to the inventory. The enchant, smelt and option-change checks are called through a
 * delegate, and each refusal must return its message key. Transcend materials, wearing, and
 * bonus-effect preconditions are checked directly on the data objects.
 */
using Xunit;

public class EquipmentRuleTests : GameTest
{
	/// <summary>
	/// Builds an equipment entry from the given fields and adds it to the inventory, where the
	/// rules look items up by idx; a hero of -1 leaves the piece unworn.
	/// </summary>
	static InventoryEquipmentData Add(long idx, string code, int enchant, int max, long hero = -1, params string[] options)
	{
		var equip = new InventoryEquipmentData(new EquipmentInfo { equip_idx = idx, equip_code = code, enchant_cnt = enchant, max_enchant_cnt = max, crs_idx = hero, options = new System.Collections.Generic.List<string>(options) });
		InventoryEquipmentManager.instance.AddItem(equip);
		return equip;
	}

	/// <summary>
	/// Asserts that the rule refuses the item and returns the message key it gave.
	/// </summary>
	static string Refusal(GameRuleCheck rule, long idx)
	{
		string message;
		Assert.False(rule(idx, out message));
		return message;
	}

	/// <summary>
	/// Matches the GameRule checks that take an idx and return their message through out.
	/// </summary>
	delegate bool GameRuleCheck(long idx, out string message);

	[Fact]
	public void EachRefusalOfEnchantSmeltAndOptionChangeNamesItsReason()
	{
		WriteTable("equiptable", new[] { new { _equipName = "Sword", _equipGrade = 2, _equipId = 0x101 } });
		WriteTable("equipsuccessprobability", new[] { new { _baseEquipEnchant = 1, _goldCost2 = 300f } });
		Add(1, "101", 3, 3);            // enchanted to what its smelting allows
		Add(2, "101", 10, 10);          // at the normal maximum
		Add(3, "101", 2, 3);            // the enchant table has no step 2
		Add(4, "101", 1, 3, -1, "5");   // step 1 costs 300 at grade 2
		// Gold equal to the 300 cost of item 4 must be enough, since its check below passes.
		LordUserManager.instance.lordUser.gold = 300;

		Assert.Equal("EquipEnchantNeedSmelt", Refusal(GameRule.CanEquipmentEnchantUP, 1));
		Assert.Equal("EquipEnchantMax", Refusal(GameRule.CanEquipmentEnchantUP, 2));
		Assert.Equal("EquipEnchantMax", Refusal(GameRule.CanEquipmentEnchantUP, 3));
		// Idx 9 was never added, so the item is not found.
		Assert.Equal("NotFoundEquipment", Refusal(GameRule.CanEquipmentEnchantUP, 9));
		string message;
		Assert.True(GameRule.CanEquipmentEnchantUP(4, out message));
		// A passing check leaves the message empty.
		Assert.Equal(string.Empty, message);

		Assert.Equal("EquipSmeltMax", Refusal(GameRule.CanEquipmentSmelt, 2));
		Assert.Equal("EquipNoOption", Refusal(GameRule.CanEquipmentChangeOption, 1));
	}

	[Fact]
	public void TranscendTakesAnotherUnwornPieceOfTheSameEquipmentAndWearersMeetGradeAndSetPreconditions()
	{
		WriteTable("equiptable", new[] { new { _equipGrade = 2, _equipId = 0x101 }, new { _equipGrade = 3, _equipId = 0x102 } });
		WriteTable("creaturedata", new[] { new { _creatureId = 0x1232, _combatType = (byte)JobType.Paper } });
		var baseEquip = Add(1, "101", 10, 10);
		var same = Add(2, "101", 0, 0);
		var worn = Add(3, "101", 0, 0, 7);
		var other = Add(4, "102", 0, 0);

		// Only a different, unworn piece of the same code is a material: the base itself, a piece
		// worn by hero 7, and a piece of code 102 are refused.
		Assert.True(GameRule.CanEquipmentTranscendMaterial(baseEquip, same, false));
		Assert.False(GameRule.CanEquipmentTranscendMaterial(baseEquip, baseEquip, false));
		Assert.False(GameRule.CanEquipmentTranscendMaterial(baseEquip, worn, false));
		Assert.False(GameRule.CanEquipmentTranscendMaterial(baseEquip, other, false));

		var hero = new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1232" });
		Assert.True(GameRule.CanWeared(baseEquip, hero));
		// With this hero, the grade-2 piece can be worn and the grade-3 piece cannot.
		Assert.False(GameRule.CanWeared(other, hero));

		Assert.True(GameRule.IsPreconditionPassedForBonusEffect(hero, EffectConditionType.CasterCreature, 0x1235));
		Assert.False(GameRule.IsPreconditionPassedForBonusEffect(hero, EffectConditionType.CasterCreature, 0x1242));
		Assert.True(GameRule.IsPreconditionPassedForBonusEffect(hero, EffectConditionType.CasterJobTypeIsPaper, 0));
		Assert.False(GameRule.IsPreconditionPassedForBonusEffect(hero, EffectConditionType.CasterJobTypeIsRock, 0));
		Assert.True(GameRule.IsPreconditionPassedForBonusEffect(hero, EffectConditionType.TargetHasStun, 0));
	}
}
