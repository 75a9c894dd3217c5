using System.Collections.Generic;

public class ExpeditionManager
{
	static ExpeditionManager _instance;

	public static ExpeditionManager instance { get { return _instance ?? (_instance = new ExpeditionManager()); } }

	private readonly Dictionary<long, ExpeditionInfo> _expeditions = new Dictionary<long, ExpeditionInfo>();
	private readonly ExpeditionServerReward _expeditionServerReward = new ExpeditionServerReward();

	/// <summary>
	/// The hero the lord lends to friends' expeditions and dungeons; -1 for none.
	/// </summary>
	public long mercenaryID = -1;

	/// <summary>
	/// The lord's expedition level (the shop raises it; its row tells the slots and the price cut of
	/// an early finish).
	/// </summary>
	public int expeditionLevel = 1;

	public ExpeditionServerReward expeditionServerReward { get { return _expeditionServerReward; } }

	public IEnumerable<ExpeditionInfo> expeditions { get { return _expeditions.Values; } }

	public ExpeditionLevelTable expeditionLevelTable
	{
		get
		{
			ExpeditionLevelTable row = null;
			foreach (ExpeditionLevelTable data in ExpeditionLevelTableManager.instance.data)
			{
				if (data.expeditionLevel == expeditionLevel)
					row = data;
			}
			return row;
		}
	}

	public ExpeditionInfo UpdateExpedition(ExpeditionGroupInfo info)
	{
		ExpeditionInfo expedition;
		if (_expeditions.TryGetValue(info.ex_idx, out expedition))
		{
			expedition.Update(info);
			return expedition;
		}

		expedition = new ExpeditionInfo(info);
		_expeditions.Add(info.ex_idx, expedition);
		return expedition;
	}

	public ExpeditionInfo GetExpedition(long expeditionId)
	{
		ExpeditionInfo expedition;
		return _expeditions.TryGetValue(expeditionId, out expedition) ? expedition : null;
	}

	public void RemoveExpedition(long expeditionId)
	{
		_expeditions.Remove(expeditionId);
	}

	public ExpeditionInfo GetExpeditionFromFriendID(long friendId)
	{
		foreach (ExpeditionInfo expedition in _expeditions.Values)
		{
			if (expedition.HasFriend(friendId))
				return expedition;
		}
		return null;
	}
}
