using System;

/// <summary>
/// The events of the dungeons and the battle modes.
/// </summary>
public partial class EventGenerator
{
	public event Action<DungeonEvent> OnDungeonEvent;
	public event Action<int, bool> OnUpdateDungeonClear;
	public event Action<DungeonType> OnUpdateDungeonClearAlram;
	public event Action<InfinityDungeonEvent, bool> OnInfinityDungeonEvent;
	public event Action<DimensionBreakNetworkEventType, ErrorCodes> OnDimensionBreakNetworkEvent;
	public event Action<PVPNetworkEventType, ErrorCodes> OnPVPNetworkEvent;
	public event Action<ExpeditionEvent, int> OnExpeditionEvent;
	public event Action<RepeatPlayEvent> OnRepeatPlayEvent;

	public void DungeonEvent(DungeonEvent type)
	{
		if (OnDungeonEvent != null)
			OnDungeonEvent(type);
	}

	public void UpdateDungeonClear(int dungeonId, bool isFirstClear)
	{
		if (OnUpdateDungeonClear != null)
			OnUpdateDungeonClear(dungeonId, isFirstClear);
	}

	/// <summary>
	/// A first-clear reward of a dungeon of this kind was taken.
	/// </summary>
	public void UpdateDungeonClearAlram(DungeonType type)
	{
		if (OnUpdateDungeonClearAlram != null)
			OnUpdateDungeonClearAlram(type);
	}

	public void UpdateInfinityDungeonEvent(InfinityDungeonEvent type, bool isSucceeded)
	{
		if (OnInfinityDungeonEvent != null)
			OnInfinityDungeonEvent(type, isSucceeded);
	}

	public void UpdateDimensionBreakNetwork(DimensionBreakNetworkEventType type, ErrorCodes error = ErrorCodes.SUCCESS)
	{
		if (OnDimensionBreakNetworkEvent != null)
			OnDimensionBreakNetworkEvent(type, error);
	}

	public void UpdatePVPNetwork(PVPNetworkEventType type, ErrorCodes error)
	{
		if (OnPVPNetworkEvent != null)
			OnPVPNetworkEvent(type, error);
	}

	/// <summary>
	/// An expedition changed (slot: the expedition's slot, -1 for none).
	/// </summary>
	public void UpdateExpeditionEvent(ExpeditionEvent type, int slot)
	{
		if (OnExpeditionEvent != null)
			OnExpeditionEvent(type, slot);
	}

	public void UpdateRepeatPlayEvent(RepeatPlayEvent type)
	{
		if (OnRepeatPlayEvent != null)
			OnRepeatPlayEvent(type);
	}

	/// <summary>
	/// A normal dungeon's start was answered and its mercenary is being chosen before the fight.
	/// </summary>
	public event Action OnUpdateNormalStartGameCompleted;

	public void UpdateNormalStartGameCompleted()
	{
		if (OnUpdateNormalStartGameCompleted != null)
			OnUpdateNormalStartGameCompleted();
	}
}
