/// <summary>
/// An effect that a unit carries (a buff, debuff, passive or tile effect): the skill effect row it
/// comes from, at the level of the skill that gave it. It counts (is takable) only while its
/// precondition holds: the check at that precondition's timing sets isInvoked.
/// </summary>
public class StatusEffect
{
	public SkillEffectTable statusEffectData { get; private set; }
	public int level { get; private set; }

	public int skillId { get { return statusEffectData.skillId; } }

	public bool isInvoked;

	/// <summary>
	/// The effect's value for a type: its value at its level when it is of that type, else 0.
	/// </summary>
	public float finalEffectValue(SkillEffectType type)
	{
		if (!statusEffectData.IsEqual(type))
			return 0f;
		return statusEffectData.finalEffectValue(level);
	}

	/// <summary>
	/// Caps a power computed from this effect at its maxParameterValue, when it has one.
	/// </summary>
	public float LimitFinalEffectValue(float value)
	{
		if (Global.IsValidValue(statusEffectData.maxParameterValue))
			return System.Math.Min(value, statusEffectData.maxParameterValue);
		return value;
	}
}
