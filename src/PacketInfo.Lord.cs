using System.Collections.Generic;

// The parts of the replies that describe the lord and his counters. The classes are partial: the
// managers that read more of a part than the network code does add those fields in their own file.

/// <summary>
/// The lord's state as a reply carries it. A value the reply did not carry stays -1, so that
/// LordUserManager.UpdateServerData and the handlers (Global.IsValidValue) leave that value alone;
/// a handler that only spends gold builds a LordInfo with gold alone.
/// </summary>
public partial class LordInfo : LordBaseInfo
{
	public int gold = -1;
	public int cash_gold = -1;
	public int jewelry = -1;
	public int cash_jewelry = -1;
	public int manastone = -1;
	public int coin = -1;
	public int friendship_point = -1;
	public int stamina = -1;
	public int max_stamina = -1;
	public int bt_lord_point = -1;
	public int ut_lord_point = -1;
}

public partial class MasteryInfo
{
	public string mastery_code;
	public int mastery_level;
}

public partial class ReqOpenMastery
{
	public string mastery_code;
	public int mastery_level;

	public ReqOpenMastery()
	{
	}

	public ReqOpenMastery(string masteryCode, int masteryLevel)
	{
		mastery_code = masteryCode;
		mastery_level = masteryLevel;
	}
}

/// <summary>
/// A counted limit as the server keeps it: what is counted (daily_type, with daily_code the hex id
/// of the region, dungeon or shop item it is kept for), how often it is reset, how many times it
/// was used and how many extra uses were bought.
/// </summary>
public partial class DailyCountInfo
{
	public LimitCountType daily_type;
	public string daily_code;
	public LimitCountPeriodType limit_type;
	public int daily_count;
	public int buy_count;
}

/// <summary>
/// A permanent achievement whose condition a command has just met (permanent_achieve true); the
/// code is its managed id in hex.
/// </summary>
public partial class PermanentAchieve
{
	public string acv_permanent_code;
	public bool permanent_achieve;
}

public partial class AlchemySetEquipmentsCount
{
	public int grade;
	public int current_count;
	public int max_count;
}

public partial class TotalTierInfo
{
	public int month_tier;
	public int total_tier;
}

public partial class ShopBuyCount
{
	public int shop_code;
}
