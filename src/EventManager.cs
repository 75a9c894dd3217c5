/*
 * Keeps the server's timed region and dungeon events in one list, and the event coin tables in a
 * cache object that is saved to and loaded from a device file as JSON. EventCoinClear empties the
 * coin lists, the Add... methods append rows, and SaveEventCoinDataCache writes the whole cache.
 * Lookups return the first match in list order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The events the server runs: the timed events of regions and dungeons (eventList), and the event
/// coin events with their rewards and enchant chances. The coin tables are kept on the device with
/// their version (eventCoinEventTableIdx), so the server sends them only when they changed.
/// </summary>
public class EventManager
{
	/// <summary>
	/// The whole unit written to and read from the file, table version included, so a load restores
	/// the version together with its rows.
	/// </summary>
	[Serializable]
	public class EventCoinDataCache
	{
		public int eventCoinEventTableIdx;
		public List<EventCoinEventInfo> events = new List<EventCoinEventInfo>();
		public List<EventCoinRewardInfo> rewards = new List<EventCoinRewardInfo>();
		public List<EventCoinEquipSuccessInfo> equipSuccesses = new List<EventCoinEquipSuccessInfo>();
	}

	private static EventManager _instance;

	public static EventManager instance
	{
		get { return _instance ?? (_instance = new EventManager()); }
	}

	private readonly List<GameEventInfo> _eventList = new List<GameEventInfo>();
	private EventCoinDataCache _eventCoin = new EventCoinDataCache();
	private EventCoinEventInfo _currentEventCoin = null;

	/// <summary>
	/// Minutes after midnight at which the server's day begins.
	/// </summary>
	public int midnightOffsetMinute = 0;

	public static string EventCoinCacheFilePath
	{
		get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOEventCoin, "eventcoindata"); }
	}

	#region Timed events
	public List<GameEventInfo> eventList { get { return _eventList; } }

	public void AddEvent(GameEventInfo eventInfo)
	{
		if (eventInfo == null)
			return;

		// An event with the same idx is replaced: adding idx 7 twice leaves one entry, now at the
		// end of the list.
		_eventList.RemoveAll(held => held.idx == eventInfo.idx);
		_eventList.Add(eventInfo);
	}

	public void ClearOnTimeEvent()
	{
		_eventList.Clear();
	}

	public GameEventInfo GetEventInfo(int idx)
	{
		return _eventList.Find(held => held.idx == idx);
	}

	public GameEventInfo GetEventInfoFromDungeonID(int dungeonId)
	{
		return _eventList.Find(held => Global.IsValidValue(held.dungeonID) && held.dungeonID == dungeonId);
	}

	/// <summary>
	/// The event held for a region as a whole (not for one of its dungeons), or null.
	/// </summary>
	public GameEventInfo GetEventInfoFromRegionID(int regionId)
	{
		// Region events are told apart from dungeon events by dungeonID alone, so the region
		// lookup and the region removal skip any event that names a dungeon.
		return _eventList.Find(held => held.regionID == regionId && Global.IsInvalidValue(held.dungeonID));
	}

	public void RemoveEventFromRegionID(int regionId)
	{
		_eventList.RemoveAll(held => held.regionID == regionId && Global.IsInvalidValue(held.dungeonID));
	}

	public void RemoveEventFromDungeonID(int dungeonId)
	{
		_eventList.RemoveAll(held => Global.IsValidValue(held.dungeonID) && held.dungeonID == dungeonId);
	}

	public bool IsValidEventRegion(int regionId, out GameEventInfo eventInfo)
	{
		eventInfo = _eventList.Find(held => held.IsValidEventRegion(regionId));
		return eventInfo != null;
	}

	public RewardType GetEventRewardType(GameEventInfo eventInfo)
	{
		// An event that is not running gives RewardType.None, so callers need no separate time
		// check.
		if (eventInfo == null || !eventInfo.IsRunning())
			return RewardType.None;

		return eventInfo.rewardType;
	}
	#endregion

	#region Event coin
	public int eventCoinEventTableIdx
	{
		get { return _eventCoin.eventCoinEventTableIdx; }
		set { _eventCoin.eventCoinEventTableIdx = value; }
	}

	public void EventCoinClear()
	{
		// The version is carried over, while the lists and the current coin event are dropped.
		int tableIdx = _eventCoin.eventCoinEventTableIdx;
		_eventCoin = new EventCoinDataCache();
		_eventCoin.eventCoinEventTableIdx = tableIdx;
		_currentEventCoin = null;
	}

	public void AddEventInfo(EventCoinEventInfo info)
	{
		// Null is skipped, and duplicates are not checked.
		if (info != null)
			_eventCoin.events.Add(info);
	}

	public void AddEventRewardInfo(EventCoinRewardInfo info)
	{
		if (info != null)
			_eventCoin.rewards.Add(info);
	}

	public void AddEventEquipSuccessInfo(EventCoinEquipSuccessInfo info)
	{
		if (info != null)
			_eventCoin.equipSuccesses.Add(info);
	}

	public void SaveEventCoinDataCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_eventCoin), EventCoinCacheFilePath);
	}

	public void LoadEventCoinDataCache()
	{
		// With no file, or with a null parse result below, the cache in memory stays as it was.
		if (!ES2.Exists(EventCoinCacheFilePath))
			return;

		EventCoinDataCache cache = UtilFunc.JsonDeserialize<EventCoinDataCache>(ES2.Load<string>(EventCoinCacheFilePath));
		if (cache != null)
			_eventCoin = cache;
	}

	public void SetCurrentEventCoin()
	{
		DateTime now = DateTime.Now;
		// The time is read once, so every event is tested at the same instant; the first running
		// event is kept whatever its use type, or null if none is running.
		_currentEventCoin = _eventCoin.events.Find(info => info.IsRunning(now));
	}

	public EventCoinEventInfo GetCoinEventInfo(CoinEventUseType useType)
	{
		// The cached event is used only if it matches the use type and is still running; otherwise
		// the list is scanned for the first running event of that type.
		if (_currentEventCoin != null && _currentEventCoin.useType == useType && _currentEventCoin.IsRunning(DateTime.Now))
			return _currentEventCoin;

		DateTime now = DateTime.Now;
		return _eventCoin.events.Find(info => info.useType == useType && info.IsRunning(now));
	}

	public EventCoinEventInfo GetCoinEventInfoAtCode(int eventCode)
	{
		// Matches by code alone, whether or not the event is running.
		return _eventCoin.events.Find(info => info.eventCode == eventCode);
	}
	#endregion
}
