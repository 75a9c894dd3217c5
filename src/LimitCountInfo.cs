/// <summary>
/// A counted limit: what is counted (type, and code, the id of the region, dungeon, shop product or
/// friend it is kept for; -1 for none), how often it is reset, how many times it was used and how
/// many extra uses were bought.
/// </summary>
public class LimitCountInfo
{
	private readonly LimitCountType _type;
	private readonly long _code;
	private LimitCountPeriodType _periodType;

	public int usedCount = 0;
	public int buyCount = 0;

	public LimitCountInfo(LimitCountType type, LimitCountPeriodType periodType, long code)
	{
		_type = type;
		_periodType = periodType;
		_code = code;
	}

	public LimitCountInfo(DailyCountInfo info) : this(info.daily_type, info.limit_type, ConvertCode(info.daily_code))
	{
		UpdateLimitCount(info);
	}

	public LimitCountType type { get { return _type; } }
	public LimitCountPeriodType periodType { get { return _periodType; } }
	public long code { get { return _code; } }

	public void UpdateLimitCount(DailyCountInfo info)
	{
		_periodType = info.limit_type;
		usedCount = info.daily_count;
		buyCount = info.buy_count;
	}

	/// <summary>
	/// A limit's code as the server writes it (hex), -1 for none.
	/// </summary>
	public static long ConvertCode(string hexCode)
	{
		return string.IsNullOrEmpty(hexCode) ? -1 : DataFunc.ConvertHexU64(hexCode);
	}
}
