/// <summary>
/// Seven members numbered 0 to 6, followed by All at 7.
/// </summary>
public enum RewardPopupDirectionType
{
	DungeonChallenge,
	ExpeditionArtifact,
	DungeonScoreGrade,
	LordLevelUP,
	CreatureOpenSkill,
	CreatureFriendly,
	AttackTeamSlot,
	All
}
