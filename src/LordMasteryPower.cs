using System.Collections.Generic;

/// <summary>
/// The lord's masteries in effect (LordData.lordMasteryPower): the level of each mastery learned,
/// by its code, and the bonuses they give. Create empties it before the server's masteries are put
/// in (UpdateActiveMastery); ResetMastery takes one kind of mastery away again. Each bonus is 0
/// until a mastery that gives it is active.
/// </summary>
public class LordMasteryPower
{
	private float _needGoldReduceRateInComposeCreature = 0f;
	private float _coOpGradeAttackLordBonus = 0f;
	private float _rockBonus = 0f;
	private float _scissorBonus = 0f;
	private float _paperBonus = 0f;

	private readonly Dictionary<int, int> _activeMasteries = new Dictionary<int, int>();
	private readonly Dictionary<int, LordMasteryType> _masteryTypes = new Dictionary<int, LordMasteryType>();

	/// <summary>
	/// Share of the exp compose gold cost taken off (0.1 = 10 %); EXPComposeCostManager rounds the
	/// reduction up.
	/// </summary>
	public float needGoldReduceRateInComposeCreature
	{
		get { return _needGoldReduceRateInComposeCreature; }
		set { _needGoldReduceRateInComposeCreature = value; }
	}

	/// <summary>
	/// Added to the cooperation grade attack factor of this lord's creatures
	/// (CooperationGradeManager.GetOffenseFactor).
	/// </summary>
	public float coOpGradeAttackLordBonus
	{
		get { return _coOpGradeAttackLordBonus; }
		set { _coOpGradeAttackLordBonus = value; }
	}

	/// <summary>
	/// Added to the job factor of this lord's rock, scissors and paper creatures in battle.
	/// </summary>
	public float rockBonus
	{
		get { return _rockBonus; }
		set { _rockBonus = value; }
	}

	public float scissorBonus
	{
		get { return _scissorBonus; }
		set { _scissorBonus = value; }
	}

	public float paperBonus
	{
		get { return _paperBonus; }
		set { _paperBonus = value; }
	}

	public void Create()
	{
		_activeMasteries.Clear();
		_masteryTypes.Clear();
		ClearBonuses();
	}

	public void UpdateActiveMastery(MasteryInfo info)
	{
		if (info == null || string.IsNullOrEmpty(info.mastery_code))
			return;

		int code = DataFunc.ConvertHexU32(info.mastery_code);
		if (info.mastery_level <= 0)
		{
			_activeMasteries.Remove(code);
			_masteryTypes.Remove(code);
			return;
		}

		_activeMasteries[code] = info.mastery_level;
		_masteryTypes[code] = info.mastery_type;
	}

	public void ResetMastery(LordMasteryType type)
	{
		if (type == LordMasteryType.None)
		{
			Create();
			return;
		}

		List<int> removeCodes = new List<int>();
		foreach (KeyValuePair<int, LordMasteryType> pair in _masteryTypes)
		{
			if (pair.Value == type)
				removeCodes.Add(pair.Key);
		}

		foreach (int code in removeCodes)
		{
			_activeMasteries.Remove(code);
			_masteryTypes.Remove(code);
		}
	}

	public Dictionary<int, int> GetActiveMasteries(LordMasteryType type)
	{
		Dictionary<int, int> masteries = new Dictionary<int, int>();
		foreach (KeyValuePair<int, LordMasteryType> pair in _masteryTypes)
		{
			if (pair.Value == type)
				masteries.Add(pair.Key, _activeMasteries[pair.Key]);
		}
		return masteries;
	}

	private void ClearBonuses()
	{
		_needGoldReduceRateInComposeCreature = 0f;
		_coOpGradeAttackLordBonus = 0f;
		_rockBonus = 0f;
		_scissorBonus = 0f;
		_paperBonus = 0f;
	}
}
