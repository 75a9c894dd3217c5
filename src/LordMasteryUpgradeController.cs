using System.Collections.Generic;

/// <summary>
/// Learns the lord's masteries as the server answers: the learned masteries join the lord's
/// (LordData.lordMasteryPower), the lord's data takes the reply's, and the screens are told
/// (UpdateLordInfo, UpdateMasteryController(Learn)). It keeps the masteries the last learning gave for
/// the screens that show them.
/// </summary>
public class LordMasteryUpgradeController
{
	private static LordMasteryUpgradeController _instance;

	public static LordMasteryUpgradeController instance
	{
		get { return _instance ?? (_instance = new LordMasteryUpgradeController()); }
	}

	private readonly List<MasteryInfo> _learnedMasteries = new List<MasteryInfo>();

	public void Create()
	{
		Init();
	}

	public void Init()
	{
		_learnedMasteries.Clear();
	}

	public void ExcuteLearnMastery(LordInfo lordInfo, List<MasteryInfo> masteryInfos)
	{
		_learnedMasteries.Clear();
		if (masteryInfos != null)
		{
			LordMasteryPower masteryPower = LordUserManager.instance.lordData.lordMasteryPower;
			foreach (MasteryInfo info in masteryInfos)
			{
				masteryPower.UpdateActiveMastery(info);
				_learnedMasteries.Add(info);
			}
		}

		if (lordInfo != null)
		{
			LordFlag lordFlag = LordUserManager.instance.UpdateServerData(lordInfo, false, true);
			EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);
		}
		EventGenerator.instance.UpdateMasteryController(LordSkillMsteryEventType.Learn);
	}
}
