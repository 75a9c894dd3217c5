/// <summary>
/// The combat power of a PVP team, by the rule of GameRule.
/// </summary>
public partial class PVPTeam
{
	/// <summary>
	/// The sum of the combat power of the heroes of the team played.
	/// </summary>
	public int GetTeamCP()
	{
		int combatPower = 0;
		foreach (InventoryCreatureData creature in GetAllCreatureDatas())
			combatPower += GameRule.GetCombatPower(creature);
		return combatPower;
	}
}
