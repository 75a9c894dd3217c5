using System.Collections.Generic;

/// <summary>
/// A skill as a unit in battle holds it: its table data, its level and its effect rows (up to four,
/// from the skill effect table). The first row is the skill's main effect: its chance is the one
/// roll that all the rows without a chance of their own share.
/// </summary>
public class Skill
{
	public Skill(SkillData data, int level, SkillEffectTable[] effectData)
	{
		this.data = data;
		this.level = level;
		this.effectData = effectData ?? new SkillEffectTable[0];
	}

	public Skill(int skillId, int level)
		: this(SkillDataManager.GetData(skillId), level, SkillEffectTableManager.GetEffectsOfSkill(skillId))
	{
	}

	public SkillData data { get; private set; }
	public int level { get; private set; }
	public SkillEffectTable[] effectData { get; private set; }

	public SkillEffectTable GetEffect(SkillEffectType type)
	{
		foreach (SkillEffectTable effect in effectData)
		{
			if (effect != null && effect.IsEqual(type))
				return effect;
		}
		return null;
	}

	public bool HasEffect(SkillEffectType type)
	{
		return GetEffect(type) != null;
	}

	/// <summary>
	/// The value of the skill's first effect of this type at the skill's level; 0 when it has none.
	/// </summary>
	public float finalEffectValue(SkillEffectType type)
	{
		SkillEffectTable effect = GetEffect(type);
		return effect == null ? 0f : effect.finalEffectValue(level);
	}

	public bool IsPassive()
	{
		if (effectData.Length == 0)
			return false;
		foreach (SkillEffectTable effect in effectData)
		{
			if (effect != null && effect.skillAffectedType != SkillAffectedType.Passive)
				return false;
		}
		return true;
	}

	public bool HasEffectInvocationIndividualChance(SkillEffectTable effect)
	{
		if (effect == null || effectData.Length == 0 || effect == effectData[0])
			return false;
		return effect.effectChance > 0f;
	}

	/// <summary>
	/// The chance that a row is invoked: its own chance, or (for null) the skill's shared roll, the
	/// chance of the main row; a row with no chance at all always goes off.
	/// </summary>
	public float effectInvocationChance(SkillEffectTable effect)
	{
		SkillEffectTable source = effect;
		if (source == null || !HasEffectInvocationIndividualChance(source))
			source = effectData.Length > 0 ? effectData[0] : null;

		if (source == null || source.effectChance <= 0f)
			return 1f;
		return source.effectChance;
	}

	public float damageRate(int targetNum)
	{
		return finalEffectValue(SkillEffectType.DamageUpWithTargetNum) * targetNum;
	}

	public bool CouldCasterBeAffectableTargetByEffect(Character caster)
	{
		foreach (SkillEffectTable effect in effectData)
		{
			if (effect != null && effect.IsSelfAffectable(caster))
				return true;
		}
		return false;
	}
}

/// <summary>
/// The skills of a unit (Character.skills), by slot.
/// </summary>
public class SkillContainer
{
	private readonly List<Skill> _skills = new List<Skill>();

	public SkillContainer(Character owner)
	{
		this.owner = owner;
	}

	public Character owner { get; private set; }

	/// <summary>
	/// Adds the skill of the table for the next slot, at level 1. An invalid id (an empty slot of
	/// the creature) or a skill the table lacks keeps its slot empty.
	/// </summary>
	public void AddSkill(int skillId)
	{
		Skill skill = null;
		if (Global.IsValidValue(skillId) && SkillDataManager.GetData(skillId) != null)
			skill = new Skill(skillId, 1);
		_skills.Add(skill);
	}
}
