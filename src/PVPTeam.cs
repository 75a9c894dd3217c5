using System.Collections.Generic;

/// <summary>
/// A lord's PVP team: who he is (for an opponent: as matching offered him), and his heroes in one
/// flat list of four slots per team (team 2 starts at index 8); playedTeamIndex is the team he
/// fights with. A slot holds a hero's inventory id, -1 when empty.
/// </summary>
public partial class PVPTeam
{
	public const int SlotCount = 4;

	private long[] _members = new long[0];

	public PVPTeam()
	{
	}

	public PVPTeam(PVPMatchingInfo info)
	{
		userId = info.lord_idx;
		nickName = info.nick_name;
		lordLevel = info.lord_level;
		honourPoint = info.pvp_point;
		combatPower = info.combat_force;
	}

	public long userId = -1;
	public string nickName;
	public int lordLevel;
	public int honourPoint;
	public int combatPower;

	public int playedTeamIndex;

	public void SetMembers(long[] members)
	{
		_members = members ?? new long[0];
	}

	public long GetMember(int slot)
	{
		int index = playedTeamIndex * SlotCount + slot;
		if (slot < 0 || slot >= SlotCount || index >= _members.Length)
			return -1;
		return _members[index];
	}

	public List<long> GetCurrentTeamInstanceIdList()
	{
		List<long> list = new List<long>();
		for (int slot = 0; slot < SlotCount; slot++)
		{
			long instanceId = GetMember(slot);
			if (Global.IsValidValue(instanceId))
				list.Add(instanceId);
		}
		return list;
	}

	public bool isValidTeamComposition
	{
		get { return GetCurrentTeamInstanceIdList().Count == SlotCount; }
	}

	public InventoryCreatureData GetCreatureDataAt(int slot)
	{
		long instanceId = GetMember(slot);
		return Global.IsValidValue(instanceId) ? InventoryCreatureManager.instance.GetItem(instanceId) : null;
	}

	public List<InventoryCreatureData> GetAllCreatureDatas()
	{
		List<InventoryCreatureData> creatures = new List<InventoryCreatureData>();
		for (int slot = 0; slot < SlotCount; slot++)
		{
			InventoryCreatureData creature = GetCreatureDataAt(slot);
			if (creature != null)
				creatures.Add(creature);
		}
		return creatures;
	}
}

/// <summary>
/// The PVP teams of lords visited, kept by lord until the visit cache is cleared: the visit fills
/// the team of the lord last cleared for it (one team of four slots).
/// </summary>
public class PVPVisitTeam
{
	private readonly Dictionary<long, long[]> _teams = new Dictionary<long, long[]>();
	private long _visitUserId = -1;

	/// <summary>
	/// Forgets a lord's team and makes him the lord the next members are for.
	/// </summary>
	public void ClearVisitCache(long userId)
	{
		_teams.Remove(userId);
		_visitUserId = userId;
	}

	public void SetMember(int team, int slot, long instanceId)
	{
		if (slot < 0 || slot >= PVPTeam.SlotCount || team < 0)
			return;

		long[] members;
		if (!_teams.TryGetValue(_visitUserId, out members) || members.Length < (team + 1) * PVPTeam.SlotCount)
		{
			long[] grown = new long[(team + 1) * PVPTeam.SlotCount];
			for (int i = 0; i < grown.Length; i++)
				grown[i] = (members != null && i < members.Length) ? members[i] : -1;
			members = grown;
			_teams[_visitUserId] = members;
		}
		members[team * PVPTeam.SlotCount + slot] = instanceId;
	}

	public bool IsExistVisitCacheData(long userId)
	{
		return _teams.ContainsKey(userId);
	}
}
