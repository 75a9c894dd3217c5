public enum AttackTeamSaveKind
{
	ChangeMember,
	ChangeTeamName,
}
