using System.Collections.Generic;

namespace IXMERO.Tracking
{
	public partial class ChallengeStatEvent
	{
		/// <summary>
		/// Sends one stat event for each hero of the attack team that fought the challenge.
		/// </summary>
		public static void SendEventsForActiveCreatures()
		{
			List<long> team = AttackTeamManager.instance.GetCurrentTeamInstanceIdList();
			if (team == null)
			{
				return;
			}

			foreach (long instanceId in team)
			{
				InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(instanceId);
				if (creature == null)
				{
					continue;
				}
				new ChallengeStatEvent(creature.GetCreatureId().ToString(), creature.level, GameRule.GetCombatPower(creature)).Send();
			}
		}
	}
}
