/// <summary>
/// A dungeon the lord has cleared: the best score and its grade (ScoreGradeType: a lower value is a
/// better grade), and the clears counted against its limit in the current period with the extra
/// clears bought (the server's daily count; a recharge sets the count back to 0 and counts one more
/// bought).
/// </summary>
public class DungeonClear
{
	private readonly int _dungeonID;
	private int _dungeonScore;
	private int _scoreGrade;
	private int _clearCount;
	private int _rechargeClearCount;
	private LimitCountPeriodType _limitCountPeriod;

	public DungeonClear(int dungeonID)
	{
		_dungeonID = dungeonID;
	}

	public DungeonClear(ClearStageInfo info)
		: this(DataFunc.ConvertHexU32(info.dg_code))
	{
		Update(info);
	}

	public int dungeonID
	{
		get
		{
			return _dungeonID;
		}
	}

	public int dungeonScore
	{
		get
		{
			return _dungeonScore;
		}
	}

	public int scoreGrade
	{
		get
		{
			return _scoreGrade;
		}
	}

	public int clearCount
	{
		get
		{
			return _clearCount;
		}
		set
		{
			_clearCount = value;
		}
	}

	public int rechargeClearCount
	{
		get
		{
			return _rechargeClearCount;
		}
		set
		{
			_rechargeClearCount = value;
		}
	}

	public LimitCountPeriodType limitCountPeriod
	{
		get
		{
			return _limitCountPeriod;
		}
	}

	public void Update(ClearStageInfo info)
	{
		_dungeonScore = info.score;
		_scoreGrade = info.score_type;
	}

	public void UpdateDungeonClearCount(DailyCountInfo info)
	{
		_limitCountPeriod = info.limit_type;
		_clearCount = info.daily_count;
		_rechargeClearCount = info.buy_count;
	}

	public void ResetClearCount()
	{
		_clearCount = 0;
		_rechargeClearCount = 0;
	}
}
