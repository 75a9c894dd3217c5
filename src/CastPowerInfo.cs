/*
 * Collects the effect power records for one cast of a skill by a caster on a target, in the order
 * they are added.
 */
using System.Collections.Generic;

public class CastPowerInfo
{
	private readonly List<EffectPowerInfo> _epInfos = new List<EffectPowerInfo>();

	public CastPowerInfo(Character caster, Skill castSkill, Character target)
	{
		this.caster = caster;
		this.castSkill = castSkill;
		this.target = target;
	}

	public Character caster { get; private set; }
	public Skill castSkill { get; private set; }
	public Character target { get; private set; }

	public List<EffectPowerInfo> epInfos { get { return _epInfos; } }

	/// <summary>
	/// Appends without checks, so adding the same info twice holds it twice.
	/// </summary>
	public void Add(EffectPowerInfo info)
	{
		_epInfos.Add(info);
	}
}
