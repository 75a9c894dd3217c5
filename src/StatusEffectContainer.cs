using System;
using System.Collections.Generic;

/// <summary>
/// The effects a unit carries (Character.effects), kept apart as buffs, debuffs, passives and the
/// effects of the tile it stands on. An effect counts ("takable") only while it is invoked. The
/// container also keeps the condition counts that the per-event preconditions read (how many kills,
/// hits, targets, ...). Added and removed effects are announced with StatusEffectEventType.
/// </summary>
public partial class StatusEffectContainer
{
	private readonly Dictionary<StatusEffectContainerType, List<StatusEffect>> _containers = new Dictionary<StatusEffectContainerType, List<StatusEffect>>();
	private readonly Dictionary<EffectConditionType, int> _conditionCounts = new Dictionary<EffectConditionType, int>();

	public StatusEffectContainer(Character owner)
	{
		this.owner = owner;
		_containers[StatusEffectContainerType.Buff] = new List<StatusEffect>();
		_containers[StatusEffectContainerType.Debuff] = new List<StatusEffect>();
		_containers[StatusEffectContainerType.Passive] = new List<StatusEffect>();
		_containers[StatusEffectContainerType.ByTile] = new List<StatusEffect>();
	}

	public Character owner { get; private set; }

	public event Action<StatusEffectEventType, StatusEffect> OnStatusEffectEvent;

	/// <summary>
	/// The effects of one container; BuffAndDebuff and All give a new list of those containers
	/// together.
	/// </summary>
	public List<StatusEffect> GetEffectContainer(StatusEffectContainerType type)
	{
		switch (type)
		{
			case StatusEffectContainerType.BuffAndDebuff:
				{
					List<StatusEffect> effects = new List<StatusEffect>(_containers[StatusEffectContainerType.Buff]);
					effects.AddRange(_containers[StatusEffectContainerType.Debuff]);
					return effects;
				}
			case StatusEffectContainerType.All:
				{
					List<StatusEffect> effects = new List<StatusEffect>();
					foreach (List<StatusEffect> container in _containers.Values)
						effects.AddRange(container);
					return effects;
				}
		}
		return _containers[type];
	}

	public List<StatusEffect> GetAllTakableEffects(SkillEffectType type, StatusEffectContainerType containerType = StatusEffectContainerType.All)
	{
		return GetEffectContainer(containerType).FindAll(e => e.isInvoked && e.statusEffectData.IsEqual(type));
	}

	public bool HasTakableEffect(SkillEffectType type, StatusEffectContainerType containerType = StatusEffectContainerType.All)
	{
		return GetEffectContainer(containerType).Exists(e => e.isInvoked && e.statusEffectData.IsEqual(type));
	}

	public float GetSumOfAllTakableEffectValues(SkillEffectType type, StatusEffectContainerType containerType = StatusEffectContainerType.All)
	{
		float sum = 0f;
		foreach (StatusEffect effect in GetAllTakableEffects(type, containerType))
			sum += effect.finalEffectValue(type);
		return sum;
	}

	public StatusEffect GetEffect(SkillEffectType type)
	{
		List<StatusEffect> effects = GetAllTakableEffects(type);
		return effects.Count > 0 ? effects[0] : null;
	}

	public float damageRate(int targetNum)
	{
		return GetSumOfAllTakableEffectValues(SkillEffectType.DamageUpWithTargetNumBuff) * targetNum;
	}

	public void SetConditionCount(EffectConditionType type, int count)
	{
		_conditionCounts[type] = count;
	}

	public int GetConditionCount(EffectConditionType type)
	{
		int count;
		return _conditionCounts.TryGetValue(type, out count) ? count : 0;
	}

	public void RemoveAllEffects(StatusEffectContainerType type, bool isNotify)
	{
		List<StatusEffect> removed = new List<StatusEffect>(GetEffectContainer(type));
		foreach (List<StatusEffect> container in _containers.Values)
			container.RemoveAll(e => removed.Contains(e));

		if (isNotify && OnStatusEffectEvent != null)
		{
			foreach (StatusEffect effect in removed)
				OnStatusEffectEvent(StatusEffectEventType.Remove, effect);
		}
	}
}
