/// <summary>
/// What happened to a creature of the inventory (EventGenerator.UpdateInventoryCreature, with the
/// creature's instance id or -1). The Open... values announce a skill or friendship slot that a new
/// grade or level opened (GameRule.NotifyOpenSkill), in the order the skill slots are numbered.
/// </summary>
public enum CreatureInventoryEventType
{
	SkillLevel,
	Rebirth,
	ComposeEXP,
	PotentialUpgrade,
	PotentialFailUpgrade,
	PotentialUpgradeRollback,
	PotentialUpgradeSelect,
	UnlockPotential,
	UpgradePotentialSlot,
	OptainHeroFromGene,
	ExpeditionReward,

	OpenFirstSkill,
	OpenSecondSkill,
	OpenThirdSkill,
	OpenPassiveSkill,
	OpenLoveC2,
	OpenLoveC3,
}
