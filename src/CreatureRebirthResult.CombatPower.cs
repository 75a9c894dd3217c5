public partial class CreatureRebirthResult
{
	/// <summary>
	/// Stores the creature's combat power in beforeCombat when isBefore, else afterCombat.
	/// </summary>
	partial void RecordCombatPower(InventoryCreatureData creature, bool isBefore)
	{
		int combatPower = GameRule.GetCombatPower(creature);
		if (isBefore)
			beforeCombat = combatPower;
		else
			afterCombat = combatPower;
	}
}
