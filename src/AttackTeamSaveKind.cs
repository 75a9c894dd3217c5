/// <summary>
/// Kinds of attack team save; the only one is changing the team's name.
/// </summary>
public enum AttackTeamSaveKind
{
	ChangeTeamName,
}
