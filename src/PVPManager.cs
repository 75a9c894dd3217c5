using System.Collections.Generic;

public class PVPRankInfo
{
	/// <summary>
	/// The rank shown (1 for the first); 0 before one came.
	/// </summary>
	public int rank;
	public int honourPoint;
	public int season;
}

public class PVPStaminaInfo
{
	public int curValue { get; private set; }
	public int maxValue { get; private set; }

	public void Set(int curValue, int maxValue)
	{
		this.maxValue = maxValue;
		SetCurValue(curValue);
	}

	public void SetCurValue(int value)
	{
		curValue = value;
	}

	public void ChargeToMax()
	{
		if (curValue < maxValue)
			curValue = maxValue;
	}
}

/// <summary>
/// The lord's PVP: his team, rank and stamina, the opponents matching offered and when he may ask
/// for new ones, the opponent of the fight (and whether it is a revenge), his standing after it, and
/// the teams of lords visited.
/// </summary>
public partial class PVPManager
{
	static PVPManager _instance;

	public static PVPManager instance { get { return _instance ?? (_instance = new PVPManager()); } }

	private readonly PVPTeam _myPVPTeam = new PVPTeam();
	private readonly PVPVisitTeam _visiteePVPTeam = new PVPVisitTeam();
	private readonly PVPStaminaInfo _myPVPStaminaInfo = new PVPStaminaInfo();
	private readonly PVPRankInfo _myRankInfo = new PVPRankInfo();
	private readonly PVPRankInfo _resultRankInfo = new PVPRankInfo();
	private readonly List<PVPTeam> _myMatchingPVPTeams = new List<PVPTeam>();

	public PVPTeam myPVPTeam { get { return _myPVPTeam; } }
	public PVPVisitTeam visiteePVPTeam { get { return _visiteePVPTeam; } }
	public PVPStaminaInfo myPVPStaminaInfo { get { return _myPVPStaminaInfo; } }
	public PVPRankInfo myRankInfo { get { return _myRankInfo; } }

	/// <summary>
	/// The lord's standing after the last fight (myRankInfo stays the one before it, so the honour
	/// won is the difference).
	/// </summary>
	public PVPRankInfo resultRankInfo { get { return _resultRankInfo; } }

	public List<PVPTeam> myMatchingPVPTeams { get { return _myMatchingPVPTeams; } }

	public PVPTeam oppPVPTeam { get; private set; }

	public bool isRevengeBattle { get; private set; }

	public bool isRematchAvailable { get; private set; }
	public double rematchRemainSeconds { get; private set; }

	public void SetMyPVPTeam(long[] pvpAttackTeams)
	{
		_myPVPTeam.SetMembers(pvpAttackTeams);
	}

	public void SetMyRankInfoWithPVPStaminaInfo(Result_GET_MY_RANKING_INFO_PVP result)
	{
		_myRankInfo.rank = result.my_rank;
		_myRankInfo.honourPoint = result.pvp_point;
		_myRankInfo.season = result.season;
		_myPVPStaminaInfo.Set(result.stamina, result.max_stamina);
	}

	public void SetMyPVPStaminaInfo(Result_UPDATE_STAMINA_TIME_PVP result)
	{
		_myPVPStaminaInfo.Set(result.stamina, result.max_stamina);
	}

	/// <summary>
	/// The rematch cooldown: remainCoolTime 1 when a rematch is possible now, and the seconds left.
	/// </summary>
	public void SetMyPVPResetMatchingInfo(int remainCoolTime, double remainCoolTimeInSeconds)
	{
		isRematchAvailable = remainCoolTime == 1;
		rematchRemainSeconds = remainCoolTimeInSeconds;
	}

	public void SetMyMatchingPVPTeams(List<PVPMatchingInfo> matchingList)
	{
		_myMatchingPVPTeams.Clear();
		if (matchingList == null)
			return;
		foreach (PVPMatchingInfo info in matchingList)
			_myMatchingPVPTeams.Add(new PVPTeam(info));
	}

	public void SetOppPVPTeam(PVPMatchingInfo revengeLordInfo)
	{
		oppPVPTeam = revengeLordInfo == null ? null : new PVPTeam(revengeLordInfo);
		isRevengeBattle = true;
	}

	public void SetOppPVPTeam(PVPTeam matchingTeam)
	{
		oppPVPTeam = matchingTeam;
		isRevengeBattle = false;
	}

	public void CalculateAndCacheResultRankInfo(bool isWin, Result_REQ_RESULT_PVP result)
	{
		_resultRankInfo.rank = result.my_rank;
		_resultRankInfo.honourPoint = result.pvp_point;
		_resultRankInfo.season = _myRankInfo.season;
	}

	public void TakeAndApplyReward(Result_REQ_MY_REWARD_PVP result)
	{
		if (result.lord_info == null)
			return;
		LordFlag flag = LordUserManager.instance.UpdateServerData(result.lord_info, false, true);
		EventGenerator.instance.UpdateLordInfo(flag);
	}

	public void OnStartGameFailed(string cmd, ErrorCodes error)
	{
		AlarmManager.instance.AlarmServerMessage(cmd, error);
	}
}
