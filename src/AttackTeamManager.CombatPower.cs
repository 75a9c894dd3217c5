/// <summary>
/// The combat power of the team played, as the dungeon start reports it.
/// </summary>
public partial class AttackTeamManager
{
	/// <summary>
	/// The sum of the combat power of the creatures of the team played.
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
