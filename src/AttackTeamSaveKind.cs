/// <summary>
/// What a save of the attack teams changed (EventGenerator.UpdateAttackTeamSave).
/// </summary>
public enum AttackTeamSaveKind
{
	ChangeTeamName,
}
