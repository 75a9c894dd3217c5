/// <summary>
/// A unit's battle stats (Character.stats). The base of each stat is the creature's table value at
/// its level (base + (level - 1) * factor, as skill values grow with the skill level); the
/// Calculate methods then add what the unit carries: the constant ups and downs of its invoked
/// effects and of its potentials, and after them the rate ups and downs as a multiplier
/// ((base + constants) * (1 + rates)). Each writes its sum into the log it is given.
/// </summary>
public class StatContainer
{
	public StatContainer(Character owner)
	{
		this.owner = owner;
	}

	public Character owner { get; private set; }

	private CreatureData cdata
	{
		get
		{
			return owner == null || owner.data == null ? null : owner.data.cdata;
		}
	}

	private float AtLevel(float baseValue, float factor)
	{
		return baseValue + (owner.data.level - 1) * factor;
	}

	public float baseHp
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseHp, cdata.hpf);
		}
	}

	public float baseMp
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseMp, cdata.mpf);
		}
	}

	public float baseAp
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseAttackPoint, cdata.apf);
		}
	}

	public float baseDr
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseDr, cdata.drf);
		}
	}

	public float baseCr
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseCr, cdata.crf);
		}
	}

	public float baseDgr
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseDgr, cdata.dgrf);
		}
	}

	public float baseHr
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseHr, cdata.hrf);
		}
	}

	public float baseCadr
	{
		get
		{
			return cdata == null ? 0f : AtLevel(cdata.baseCadr, cdata.cadrf);
		}
	}

	public float baseMastery
	{
		get
		{
			return cdata == null ? 0f : cdata.mastery;
		}
	}

	private float? _hp;
	private float? _mp;

	/// <summary>
	/// The health and mana left; full until the battle changes them.
	/// </summary>
	public float hp
	{
		get
		{
			return _hp ?? maxHp;
		}
		set
		{
			_hp = value;
		}
	}

	public float mp
	{
		get
		{
			return _mp ?? maxMp;
		}
		set
		{
			_mp = value;
		}
	}

	/// <summary>
	/// The tiles the unit moved this turn (the moving bonuses grow with it).
	/// </summary>
	public int movedRangeNum;

	public float maxHp
	{
		get
		{
			return Sum(baseHp, SkillEffectType.HPUpConst, SkillEffectType.None, SkillEffectType.HPUpRate, SkillEffectType.HPDownRate, PotentialType.HPConstUp, PotentialType.HPRateUp, null, "MaxHP");
		}
	}

	public float maxMp
	{
		get
		{
			return Sum(baseMp, SkillEffectType.MPUpConst, SkillEffectType.None, SkillEffectType.MPUpRate, SkillEffectType.None, PotentialType.MPConstUp, PotentialType.MPRateUp, null, "MaxMP");
		}
	}

	public bool IsDead()
	{
		return hp <= 0f;
	}

	/// <summary>
	/// The attack power, with the cast's own flat and rate bonuses added to the unit's.
	/// </summary>
	public float CalculateAP(float adding, float rate, GameLogObject log)
	{
		return Sum(baseAp + adding, SkillEffectType.APUpConst, SkillEffectType.APDownConst, SkillEffectType.APUpRate, SkillEffectType.APDownRate, PotentialType.APConstUp, PotentialType.APRateUp, log, "AP", rate);
	}

	/// <summary>
	/// The defence rate, less the share the attacker ignores (ignoreDefenceRate 0.25 leaves three
	/// quarters of it); never below 0.
	/// </summary>
	public float CalculateDR(float ignoreDefenceRate, GameLogObject log)
	{
		float dr = Sum(baseDr, SkillEffectType.DRUpConst, SkillEffectType.DRDownConst, SkillEffectType.DRUpRate, SkillEffectType.DRDownRate, PotentialType.DRConstUp, PotentialType.DRRateUp, log, "DR");
		float result = System.Math.Max(0f, dr * (1f - ignoreDefenceRate));
		GameLogObject.Log(log, "[DR] {0}(DR) * (1 - {1}(ignoreDefenceRate)) = {2}(resultDR)", dr, ignoreDefenceRate, result);
		return result;
	}

	public float CalculateCR(GameLogObject log)
	{
		return Sum(baseCr, SkillEffectType.CRUpConst, SkillEffectType.CRDownConst, SkillEffectType.None, SkillEffectType.None, PotentialType.CRConstUp, PotentialType.CRRateUp, log, "CR");
	}

	/// <summary>
	/// The critical damage rate: a critical hit deals the power times this, which is 1 plus the
	/// critical damage ups the unit carries.
	/// </summary>
	public float CalculateCDR(GameLogObject log)
	{
		return Sum(1f, SkillEffectType.CriticalDamageUp, SkillEffectType.None, SkillEffectType.None, SkillEffectType.None, PotentialType.None, PotentialType.None, log, "CDR");
	}

	public float CalculateCADR(GameLogObject log)
	{
		return Sum(baseCadr, SkillEffectType.CADRUpConst, SkillEffectType.CADRDownConst, SkillEffectType.None, SkillEffectType.None, PotentialType.None, PotentialType.None, log, "CADR");
	}

	public float CalculateDGR(GameLogObject log)
	{
		return Sum(baseDgr, SkillEffectType.DGRUpConst, SkillEffectType.DGRDownConst, SkillEffectType.None, SkillEffectType.None, PotentialType.DGRConstUp, PotentialType.DGRRateUp, log, "DGR");
	}

	public float CalculateHR(GameLogObject log)
	{
		return Sum(baseHr, SkillEffectType.HRUpConst, SkillEffectType.HRDownConst, SkillEffectType.None, SkillEffectType.None, PotentialType.None, PotentialType.None, log, "HR");
	}

	/// <summary>
	/// The mastery: the low end of a hit's damage roll, as a share of its full power.
	/// </summary>
	public float CalculateMastery(GameLogObject log)
	{
		return Sum(baseMastery, SkillEffectType.MasteryUpConst, SkillEffectType.MasteryDownConst, SkillEffectType.MasteryUpRate, SkillEffectType.MasteryDownRate, PotentialType.None, PotentialType.None, log, "Mastery");
	}

	/// <summary>
	/// The damage rate the unit's moving-type bonuses add (DamageRateUpWithMovingType).
	/// </summary>
	public float GetDamageRateBonusWithMovingType(GameLogObject log)
	{
		float bonus = Effects(SkillEffectType.DamageRateUpWithMovingType);
		GameLogObject.Log(log, "[DamageRateUpWithMovingType] {0}", bonus);
		return bonus;
	}

	private float Effects(SkillEffectType type)
	{
		if (type == SkillEffectType.None || owner == null || owner.effects == null)
			return 0f;
		return owner.effects.GetSumOfAllTakableEffectValues(type, StatusEffectContainerType.All);
	}

	private float Potential(PotentialType type)
	{
		if (type == PotentialType.None || owner == null || owner.data == null)
			return 0f;
		return owner.data.GetPotentialValue(type) + owner.data.GetEquipmentPotentialValue(type);
	}

	private float Sum(float baseValue, SkillEffectType constUp, SkillEffectType constDown, SkillEffectType rateUp, SkillEffectType rateDown,
		PotentialType potentialConst, PotentialType potentialRate, GameLogObject log, string name, float addRate = 0f)
	{
		float constants = baseValue + Effects(constUp) - Effects(constDown) + Potential(potentialConst);
		float rates = 1f + Effects(rateUp) - Effects(rateDown) + Potential(potentialRate) + addRate;
		float result = constants * rates;
		GameLogObject.Log(log, "[{0}] {1}(base) + constants = {2} * {3}(rate) = {4}", name, baseValue, constants, rates, result);
		return result;
	}
}
