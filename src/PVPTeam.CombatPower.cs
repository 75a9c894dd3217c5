public partial class PVPTeam
{
	/// <summary>
	/// Sums each filled slot's GameRule combat power; an empty team gives 0.
	/// </summary>
	public int GetTeamCP()
	{
		int combatPower = 0;
		foreach (InventoryCreatureData creature in GetAllCreatureDatas())
			combatPower += GameRule.GetCombatPower(creature);
		return combatPower;
	}
}
