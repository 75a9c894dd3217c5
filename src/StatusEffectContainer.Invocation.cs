/// <summary>
/// The precondition checks of the effects a unit carries (GameRule decides each).
/// </summary>
public partial class StatusEffectContainer
{
	/// <summary>
	/// Checks again, at one timing, the effects whose precondition is checked at that timing; the
	/// parameters are what the timing passes (the cast target and the roll's result for a cast on
	/// a target).
	/// </summary>
	public void UpdateInvocations(UpdatingInvocationTiming timing, object[] parameters)
	{
		foreach (StatusEffect effect in GetEffectContainer(StatusEffectContainerType.All))
		{
			if (GameRule.IsRightPreconditionCheckTiming(effect, timing))
				effect.isInvoked = GameRule.IsPreconditionPassedWhenApply(owner, effect, owner, parameters);
		}
	}
}
