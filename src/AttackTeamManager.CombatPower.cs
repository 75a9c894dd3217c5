public partial class AttackTeamManager
{
	/// <summary>
	/// Adds up the played team's combat power, slot by slot; instance ids with no owned creature
	/// add nothing.
	/// </summary>
	public int GetTeamCombatPower()
	{
		int combatPower = 0;
		foreach (long instanceId in GetCurrentTeamInstanceIdList())
		{
			InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(instanceId);
			if (creature != null)
				combatPower += GameRule.GetCombatPower(creature);
		}
		return combatPower;
	}
}
