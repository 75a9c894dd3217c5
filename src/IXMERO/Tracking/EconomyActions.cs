/*
 * Names economy actions as fixed lower snake_case string constants, one per action. Every value in
 * this class is distinct, so a received string maps back to exactly one constant. As const fields,
 * the strings are compiled into each caller, so renaming a value does not change what callers send
 * until they are rebuilt.
 */
namespace IXMERO.Tracking
{
	public static class EconomyActions
	{
		public const string RefillCollector = "refill_collector";

		public const string CampCollect = "camp_collect";

		public const string ResetTokenCooldown = "reset_token_cooldown";

		public const string UpgradeAirship = "upgrade_airship";

		public const string InstantComplete = "instant_complete";

		public const string CompleteQuest = "complete_quest";

		public const string PurchaseAccountSkills = "purchase_account_skills";

		public const string RechargeEnergy = "recharge_energy";

		public const string RequestRematch = "request_rematch";

		public const string PurchaseItem = "purchase_item";

		public const string PurchaseCostume = "purchase_costume";

		public const string PurchaseRename = "purchase_rename";

		public const string PurchaseIAP = "purchase_iap";

		public const string AssembleMetal = "assemble_metal";

		public const string DisassembleMetal = "disassemble_metal";

		public const string EnhanceItem = "enhance_item";

		/// <summary>
		/// Holds a separate string from EnhanceItem, so the two are recorded as different actions
		/// even though one value contains the other.
		/// </summary>
		public const string AugmentEnhanceItemAttempt = "augment_enhance_item_attempt";

		public const string RefineItem = "refine_item";

		/// <summary>
		/// Ends in plural "slots", as does PurchaseMaterialSlots, while PurchaseTraitSlot is
		/// singular. Any code that matches these strings must use the exact spelling.
		/// </summary>
		public const string PurchaseItemSlots = "purchase_item_slots";

		public const string Extract = "extract";

		public const string ApplyPotion = "apply_potion";

		public const string UnequipSetItem = "unequip_set_item";

		public const string UpgradeHeroSkill = "upgrade_hero_skill";

		public const string PurchaseTraitSlot = "purchase_trait_slot";

		public const string UpgradeTraitSlot = "upgrade_trait_slot";

		public const string ModifyTrait = "modify_trait";

		public const string Rebirth = "rebirth";

		public const string Synthesis = "synthesis";

		public const string SellMaterials = "sell_materials";

		public const string PurchaseMaterialSlots = "purchase_material_slots";

		public const string StartDungeon = "start_dungeon";

		public const string RefreshDungeonAttempts = "refresh_dungeon_attempts";

		public const string ContinueChallenge = "continue_challenge";

		public const string CompleteChallenge = "complete_challenge";

		public const string GainInitialResources = "gain_initial_resources";

		public const string ReceiveSystemReward = "receive_system_reward";

		public const string OpenMail = "open_mail";

		public const string ClaimRetentionReward = "claim_retention_reward";

		public const string CompleteAchievement = "complete_achievement";

		/// <summary>
		/// Shares the "social_group" term with ModifySocialGroup, EconomySources.SocialGroup and
		/// ScreenNames.Guild, so a substring search on that term matches all of them.
		/// </summary>
		public const string CreateSocialGroup = "create_social_group";

		public const string ModifySocialGroup = "modify_social_group";

		public const string WatchStory = "watch_story";
	}
}
