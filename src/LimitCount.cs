/// <summary>
/// Enums naming the limited counters, the periods they are counted over, and the events about them.
/// </summary>
public enum LimitCountType : int
{
    None,
    
	RegionClear,
	DungeonClear,
	SentFriendPoint,
    DungeonMercenary,
    ExpeditionMercenary,
    ShopPurchaseCount,
    RemoveFriendCount,
    PVPVictroyCount,	
    GuildRaidMercenary,
    GuildRaidExtraJoin,
	/// <summary>
	/// Count is 11, one past GuildRaidExtraJoin, so it equals the number of members before it.
	/// </summary>
	Count
}

public enum LimitCountPeriodType : byte
{
    Daily = 1,
    Monthly = 2,
    Lifely = 3,
    Honor = 4,
    GuildRaid = 5,
    Week = 6,

    // Other names the callers use for the same periods.
    Day = Daily,
    OnceAWeek = Week,

    /// <summary>
    /// 255 is the byte maximum, well outside the 1 to 6 real periods.
    /// </summary>
    None = 255
}

public enum LimitCountEvent : int
{
    UpdateHonorOnWeek,
    UpdateACC,
}
