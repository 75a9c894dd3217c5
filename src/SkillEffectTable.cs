using System;

/// <summary>
/// One effect of a skill (a skill has up to four, SkillTooltipTargetTableType): what it does
/// (SkillEffectType) and to whom (SkillEffectTargetType), its kind (SkillAffectedType), the
/// precondition that must hold for it (EffectConditionType, with its value), its own chance
/// (effectChance, 0 for the skill's shared roll), its value and the growth of
/// that value per skill level, the cap of its power (maxParameterValue, -1 for none) and what the
/// screen shows for it.
/// </summary>
[Serializable]
public class SkillEffectTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _skillEffectId;
	[UnityEngine.SerializeField]
	private int _skillId;
	[UnityEngine.SerializeField]
	private string _effectName;
	[UnityEngine.SerializeField]
	private string _effectString;
	[UnityEngine.SerializeField]
	private string _effectFxPrefab;
	[UnityEngine.SerializeField]
	private byte _panelType;
	[UnityEngine.SerializeField]
	private byte _skillEffectType;
	[UnityEngine.SerializeField]
	private SkillAffectedType _skillAffectedType;
	[UnityEngine.SerializeField]
	private byte _targetType;
	[UnityEngine.SerializeField]
	private byte _precondition;
	[UnityEngine.SerializeField]
	private float _preconValue;
	[UnityEngine.SerializeField]
	private float _effectChance;
	[UnityEngine.SerializeField]
	private float _effectValue;
	[UnityEngine.SerializeField]
	private float _effectValueFactor;
	[UnityEngine.SerializeField]
	private float _maxParameterValue = -1f;
	#endregion // Members

	#region Properties
	public int skillEffectId { get { return _skillEffectId; } }
	public int skillId { get { return _skillId; } }
	public string effectName { get { return _effectName; } }
	public string effectString { get { return _effectString; } }
	public string effectFxPrefab { get { return _effectFxPrefab; } }
	public byte panelType { get { return _panelType; } }
	public byte skillEffectType { get { return _skillEffectType; } }
	public SkillAffectedType skillAffectedType { get { return _skillAffectedType; } }
	public byte targetType { get { return _targetType; } }
	public byte precondition { get { return _precondition; } }
	public float preconValue { get { return _preconValue; } }
	public float effectChance { get { return _effectChance; } }
	public float effectValue { get { return _effectValue; } }
	public float effectValueFactor { get { return _effectValueFactor; } }
	public float maxParameterValue { get { return _maxParameterValue; } }
	#endregion // Properties

	/// <summary>
	/// The effect's value at a skill level: effectValue, plus effectValueFactor for each level above
	/// the first (100 at level 3 with a factor of 10 gives 120).
	/// </summary>
	public float finalEffectValue(int level)
	{
		return effectValue + (level - 1) * effectValueFactor;
	}

	public bool IsEqual(SkillEffectType type)
	{
		return skillEffectType == (byte)type;
	}

	/// <summary>
	/// Damage over time.
	/// </summary>
	public bool IsDot()
	{
		return IsEqual(SkillEffectType.DotDamage);
	}

	/// <summary>
	/// Healing over time.
	/// </summary>
	public bool IsHot()
	{
		return IsEqual(SkillEffectType.HotHeal) || IsEqual(SkillEffectType.HotHealDependsOnMaxHp) || IsEqual(SkillEffectType.HPRegen);
	}

	/// <summary>
	/// Mana over time.
	/// </summary>
	public bool IsMot()
	{
		return IsEqual(SkillEffectType.MotRecover) || IsEqual(SkillEffectType.MotRecoverByRate);
	}

	public bool IsDirectSkill()
	{
		switch ((SkillEffectType)skillEffectType)
		{
			case SkillEffectType.Damage:
			case SkillEffectType.Heal:
			case SkillEffectType.DamageAndHeal:
			case SkillEffectType.DamageDividing:
			case SkillEffectType.DamageDependsOnMaxHp:
			case SkillEffectType.DamageDependsOnCurHp:
			case SkillEffectType.FixedDamage:
			case SkillEffectType.HealDependsOnMaxHp:
			case SkillEffectType.DrainHp:
			case SkillEffectType.RecoverMana:
			case SkillEffectType.RecoverManaByRate:
			case SkillEffectType.BurnMana:
				return true;
		}
		return false;
	}

	/// <summary>
	/// A direct effect that hurts this target: the damage kinds (mana burn among them), and a
	/// damage-and-heal effect on an opponent of the caster.
	/// </summary>
	public bool IsDirectDamageSkill(Character caster, Character target)
	{
		switch ((SkillEffectType)skillEffectType)
		{
			case SkillEffectType.Damage:
			case SkillEffectType.DamageDividing:
			case SkillEffectType.DamageDependsOnMaxHp:
			case SkillEffectType.DamageDependsOnCurHp:
			case SkillEffectType.FixedDamage:
			case SkillEffectType.DrainHp:
			case SkillEffectType.BurnMana:
				return true;
			case SkillEffectType.DamageAndHeal:
				return caster != null && target != null && caster.IsOpponent(target);
		}
		return false;
	}

	/// <summary>
	/// The attack-power damage that a counter attack takes from the caster's counter attack damage
	/// rate instead of the table.
	/// </summary>
	public bool IsDamageTypeForCADR()
	{
		return IsEqual(SkillEffectType.Damage) || IsEqual(SkillEffectType.DamageDividing);
	}

	public bool IsDebuff()
	{
		return skillAffectedType == SkillAffectedType.Debuff;
	}

	public bool IsUtility()
	{
		return skillAffectedType == SkillAffectedType.Utility;
	}

	public bool IsSelfAffectable(Character caster)
	{
		switch ((SkillEffectTargetType)targetType)
		{
			case SkillEffectTargetType.Caster:
			case SkillEffectTargetType.CasterAlly:
				return true;
			case SkillEffectTargetType.CasterAllyScissors:
				return caster != null && caster.data.jobType == JobType.Scissors;
			case SkillEffectTargetType.CasterAllyRock:
				return caster != null && caster.data.jobType == JobType.Rock;
			case SkillEffectTargetType.CasterAllyPaper:
				return caster != null && caster.data.jobType == JobType.Paper;
		}
		return false;
	}

	/// <summary>
	/// Whether a unit the cast reaches is one this effect is for: its target type names the caster,
	/// the cast's target or their allies or enemies (of a job, for the job kinds). SameAsSkillTarget
	/// takes whatever the skill's range took.
	/// </summary>
	public bool IsProperSkillEffectTargetType(Character caster, Skill castSkill, Character castTarget, Character target)
	{
		if (target == null)
			return false;

		switch ((SkillEffectTargetType)targetType)
		{
			case SkillEffectTargetType.SameAsSkillTarget:
				return true;
			case SkillEffectTargetType.Caster:
				return target == caster;
			case SkillEffectTargetType.CasterAlly:
				return caster != null && caster.IsAlly(target);
			case SkillEffectTargetType.CasterEnemy:
				return caster != null && caster.IsOpponent(target);
			case SkillEffectTargetType.CasterAllyScissors:
				return caster != null && caster.IsAlly(target) && target.data.jobType == JobType.Scissors;
			case SkillEffectTargetType.CasterAllyRock:
				return caster != null && caster.IsAlly(target) && target.data.jobType == JobType.Rock;
			case SkillEffectTargetType.CasterAllyPaper:
				return caster != null && caster.IsAlly(target) && target.data.jobType == JobType.Paper;
			case SkillEffectTargetType.CasterAllyWithoutCaster:
				return caster != null && target != caster && caster.IsAlly(target);
			case SkillEffectTargetType.Target:
				return target == castTarget;
			case SkillEffectTargetType.TargetAlly:
				return castTarget != null && castTarget.IsAlly(target);
			case SkillEffectTargetType.TargetEnemy:
				return castTarget != null && castTarget.IsOpponent(target);
			case SkillEffectTargetType.TargetAllyScissors:
				return castTarget != null && castTarget.IsAlly(target) && target.data.jobType == JobType.Scissors;
			case SkillEffectTargetType.TargetAllyRock:
				return castTarget != null && castTarget.IsAlly(target) && target.data.jobType == JobType.Rock;
			case SkillEffectTargetType.TargetAllyPaper:
				return castTarget != null && castTarget.IsAlly(target) && target.data.jobType == JobType.Paper;
		}
		return false;
	}
}
