/// <summary>
/// An achievement the lord has: the step of its chain it is at (desc), the count reached, whether
/// that step is done (subjected) and whether its reward was taken. The managed id is the step's code
/// 0xTSSSOO: the tab digit T, the subject SSS (T and SSS together name the chain, the permanent
/// lists' p_type) and the order OO (p_order).
/// </summary>
public class Achievement
{
	private int _managedId = -1;
	private AchieveData _desc;
	private int _subjectedConditionCount;
	private bool _isSubjected;
	private bool _isRewarded;

	/// <summary>
	/// The achievement at the step whose code is managedId; with no such step in the table its
	/// managed id stays invalid (-1).
	/// </summary>
	public Achievement(int managedId)
	{
		AchieveData desc = FindStep(managedId);
		if (desc != null)
		{
			SetStep(desc);
		}
	}

	public int managedId { get { return _managedId; } }

	public AchieveData desc { get { return _desc; } }

	public int managedSubjectId { get { return GetSubjectId(_managedId); } }

	public int subjectedConditionCount { get { return _subjectedConditionCount; } }

	public bool isSubjected { get { return _isSubjected; } }

	/// <summary>
	/// The step's reward was taken (the last step of a chain stays so).
	/// </summary>
	public bool isRewarded { get { return _isRewarded; } }

	public bool isRewardable { get { return _isSubjected && _isRewarded == false; } }

	public AchievementType achievementType { get { return GetAchievementType(_managedId); } }

	/// <summary>
	/// An achievement code's tab: its first hex digit of six ("X6").
	/// </summary>
	public static AchievementType GetAchievementType(int managedId)
	{
		return (AchievementType)((managedId >> 20) & 0xF);
	}

	/// <summary>
	/// An achievement code without its order (the last two hex digits).
	/// </summary>
	public static int GetSubjectId(int managedId)
	{
		return managedId >> 8;
	}

	private static AchieveData FindStep(int managedId)
	{
		AchieveDataManager table = AchieveDataManager.instance;
		return table != null ? table.GetDataByManagedAchievementId(managedId) : null;
	}

	private void SetStep(AchieveData desc)
	{
		_desc = desc;
		_managedId = desc.achieveNumber;
	}

	private void SetCount(int count)
	{
		_subjectedConditionCount = count;
		_isSubjected = _desc != null && count >= _desc.achieveCondition;
	}

	public void Update(AchieveList achieveList)
	{
		SetCount(achieveList.count);
		_isRewarded = achieveList.reward;
	}

	public void Update(AchieveLoginList achieveLoginList)
	{
		SetCount(achieveLoginList.count);
		_isRewarded = achieveLoginList.reward;
	}

	/// <summary>
	/// A permanent achievement in progress: at the step the entry names, with its count, reward not
	/// taken.
	/// </summary>
	public void UpdateAsNotRewarded(AchievePermanentList permanentList)
	{
		AchieveData step = FindStep(DataFunc.ConvertHexU32(permanentList.p_type + permanentList.p_order));
		if (step != null)
		{
			SetStep(step);
		}
		_isRewarded = false;
		SetCount(permanentList.p_count);
	}

	/// <summary>
	/// A step of this chain was completed and its reward taken: the achievement moves on to the next
	/// step (not yet done), or, at the last step, stays there as rewarded.
	/// </summary>
	public void UpdateAsRewarded(AchieveData data)
	{
		AchieveData next = AchieveDataManager.instance != null ? AchieveDataManager.instance.GetNextData(data) : null;
		if (next != null)
		{
			SetStep(next);
			_isRewarded = false;
			SetCount(0);
			return;
		}

		SetStep(data);
		_subjectedConditionCount = data.achieveCondition;
		_isSubjected = true;
		_isRewarded = true;
	}

	public void SetSubjected(int managedId)
	{
		AchieveData step = FindStep(managedId);
		if (step != null && (_desc == null || step.achieveOrder >= _desc.achieveOrder))
		{
			SetStep(step);
		}
		_isRewarded = false;
		if (_desc != null)
		{
			_subjectedConditionCount = System.Math.Max(_subjectedConditionCount, _desc.achieveCondition);
		}
		_isSubjected = true;
	}
}
