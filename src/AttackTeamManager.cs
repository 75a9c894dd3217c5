using System.Collections.Generic;

/// <summary>
/// The lord's attack teams: five teams of five slots, each slot a creature's instance id (-1 for
/// none), a name per team ("-1" for a team with no name), and the team played (playedTeamIndex).
/// While a visited lord's camp is shown, the visited lord's teams answer, from a cache per lord.
/// </summary>
public partial class AttackTeamManager
{
	public const int TeamCount = 5;
	public const int MemberCount = 5;

	public class TeamSet
	{
		public readonly long[,] members = new long[TeamCount, MemberCount];
		public readonly string[] names = new string[TeamCount];

		public TeamSet()
		{
			for (int team = 0; team < TeamCount; ++team)
			{
				names[team] = "-1";
				for (int slot = 0; slot < MemberCount; ++slot)
					members[team, slot] = -1;
			}
		}
	}

	private static AttackTeamManager _instance;

	public static AttackTeamManager instance
	{
		get { return _instance ?? (_instance = new AttackTeamManager()); }
	}

	private readonly TeamSet _ownTeams = new TeamSet();
	private readonly Dictionary<long, TeamSet> _visitTeams = new Dictionary<long, TeamSet>();

	public int playedTeamIndex = 0;

	private TeamSet teams
	{
		get
		{
			if (!InventoryVisit.isVisiting)
				return _ownTeams;

			long lordId = InventoryVisit.visitLordId;
			TeamSet visitTeams;
			if (!_visitTeams.TryGetValue(lordId, out visitTeams))
			{
				visitTeams = new TeamSet();
				_visitTeams.Add(lordId, visitTeams);
			}
			return visitTeams;
		}
	}

	public TeamSet GetVisitCache(long lordId)
	{
		TeamSet visitTeams;
		return _visitTeams.TryGetValue(lordId, out visitTeams) ? visitTeams : null;
	}

	public void ClearVisitCache(long userId)
	{
		_visitTeams.Remove(userId);
	}

	public void SetMember(int team, int slot, long instanceId)
	{
		if (!IsInRange(team, slot))
			return;

		teams.members[team, slot] = instanceId;
	}

	public long GetMember(int team, int slot)
	{
		return IsInRange(team, slot) ? teams.members[team, slot] : -1;
	}

	public void SetTeamName(int team, string name)
	{
		if (team < 0 || team >= TeamCount)
			return;

		teams.names[team] = name;
	}

	public List<long> GetCurrentTeamInstanceIdList()
	{
		List<long> list = new List<long>();
		for (int slot = 0; slot < MemberCount; ++slot)
		{
			long instanceId = GetMember(playedTeamIndex, slot);
			if (Global.IsValidValue(instanceId))
				list.Add(instanceId);
		}
		return list;
	}

	/// <summary>
	/// A creature of the team played is the same creature as a creature id, whatever its grade.
	/// </summary>
	public bool IsEquipCreature(int creatureId)
	{
		foreach (long instanceId in GetCurrentTeamInstanceIdList())
		{
			InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(instanceId);
			if (creature != null && GameRule.IsSameCreature(creature.dataId, creatureId))
				return true;
		}
		return false;
	}

	public void ReCreateMember(long instanceId)
	{
		for (int team = 0; team < TeamCount; ++team)
		{
			for (int slot = 0; slot < MemberCount; ++slot)
			{
				if (teams.members[team, slot] != instanceId)
					continue;

				InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(instanceId);
				if (creature != null)
					creature.UpdateDynamicData();
				return;
			}
		}
	}

	private static bool IsInRange(int team, int slot)
	{
		return team >= 0 && team < TeamCount && slot >= 0 && slot < MemberCount;
	}
}
