/*
 * Sends one challenge_stat_f event per hero in the current attack team, with its creature id,
 * level and combat power. Without a team nothing is sent, and ids missing from the inventory are
 * skipped.
 */
using System.Collections.Generic;

namespace IXMERO.Tracking
{
	public partial class ChallengeStatEvent
	{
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
