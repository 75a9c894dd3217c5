/// <summary>
/// The lord's mastery bonuses in effect (LordData.lordMasteryPower). Each value is 0 until a
/// mastery that gives it is active; the mastery update (UpdateActiveMastery, a later issue) sets them.
/// </summary>
public class LordMasteryPower
{
	private float _needGoldReduceRateInComposeCreature = 0f;
	private float _coOpGradeAttackLordBonus = 0f;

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
}
