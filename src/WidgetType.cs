// WidgetType 추가 후엔 FindGuiWidget() 에서
// 추가 윈도우 타입에 해당하는 string을 잡아줘서
// 잘 find하는지 확인 바랍니다.
// 이건 GUI_Widget_Base.cs에 해놨으니 위젯은 거기다 추가해주세요.
public enum WidgetType
{
    // WindowType이 아닌 것들
    LoadingGUI = 0,       // Loading
    /// <summary>
    /// Implicit values follow declaration order, so inserting a widget shifts every later number;
    /// add new types at the end.
    /// </summary>
    LootingIconGUI,     // Item Icon
    PortraitIconAsPlayer,   // Player Portrait
    PortraitIconAsPlayerInven,
    PortraitIconAsMonster,  // Monster Portrait
    PortraitIconAsEquip,    // Equip Portrait
    PortraitIconAsItem,     // Item Portrait
    PortraitIconAsGacha,    // Gacha Portrait
    PortraitIconAsCostume,    // Costume Portrait
    PortraitIconAsSoulGear, // soulgear
    ModelCreatureAsPlayer,  // 유저 모델 뷰어
    CreatureSmallItem,
    RewardIcon,         // Reward Icon in RewardPopup
    BuffInfoElement,    // Buff Info Icon
    CreatureSkillIcon,  // Creature Skill Icon
    SkillInfoElement,   // Skill Info Icon
    SkillTargetTileIcon, // SkillTargetTile Icon
    BuffDebuffIcon,     // Buff, Debuff An Icon
    LordSkillIcon,      // 영웅스킬
    LordMasteryIcon,    // 영웅숙련
    EmoticonIcon,       // 이모티콘 아이콘
    ScenarioSkipButton,
    ScenarioTitleGUI,

    /// <summary>
    /// The blank lines only group entries; numbering carries on across them.
    /// </summary>
    TurnMessageGUI,
    HudGUI,
    CriticalDamagedGUI,

    SubSceneElement,
    DungeonElement,
    DungeonInfinityElement,
    FriendListItem,
    ShopListItem,
    MiniShopListItem,
    ShopEquipListItemBlack,
    ShopEquipPopupBlackListItem,
    ShopEquipListItem,
    ShopCoinListItem,
    ShopCostumeListItem,
    ShopPromotionListItem,

	// 직접 재생 관련
    ClearRegionLordCharacter,
	FirstRewardPopupGUI,
    RebirthDirect,
    LevelUPRewardDirectOpenSkillElement,
    LevelUPRewardDirectLordElement,
    RebirthRewardDirectFriendlyElement,
    DungeonRewardDirectChallengeElement,
    AttackTeamSlotDirectElement,
    ExpeditionArtifactDirectElement,
    EffectStringPopupGUI,

    ExpeditionListItem,
    ExpeditionOrganizerListItem,

    ShopEquipGachaDirectCooCoo,
    ShopDirect2DCamera,
    ShopGachaEquipIconNormal,
    ShopGachaEquipIconGold,
    ShopGachaEquipIconGoldUpgrade,
    DimensionDungeonElement,

    DailyRegionItem,
    DailyDungeonItem,

    CostumeItem,
    HeroInfoEquipmentElement,
    EquipmentSetElemnt,

	PVPMatchingListItem,
	PVPRankingListItem,
	PVPRewardListItem,
	PVPBattleHistoryListItem,
    EquipmentSetBounusElement,
    TutorialSkipButton,

    StatRiseDirect,
    LevelUpDirect, 
    ExpeditionStart,

    BoardListItem,

    AchievementListItem,

    PackageShopListItem, // 각 패키지 아이템
    TutorialKeepProcessButton,  // 튜토리얼 프로세스 다시받기

    EquipmentDictionaryElement,

    AttendanceCheckElement,

    OwnPropertyListItem,

	InfinityDungeonRewardElement, // 무한의 탑 보상 단건 엘리먼트
	InfinityDungeonRankingElement, // 무한의해당일 랭킹 엘리먼트

	InfinityDungeonRewardPopup,
	InfinityDungeonRankingPopup,
	
	//길드
	GuildNoMemberListItem,
	GuildMemberListItem,
	GuildMemeberLobyItem,
	GuildLogViewItem,
	GuildAttendRewardListItem,
	PortraitIconAsGuildFlagSmall,

    EquipmentDetailPopupInEquipMenu,
    EquipmentDetailSetPopupInEquipMenu,
    EquipmentDetailPlatinumPopupInEquipMenu,

    GuildRaidCharacterInfoElement,
    GuildRaidMapBonusListElement,
    GuildRaidDungeonElement,

    /// <summary>
    /// These names start in lower case, unlike the rest; they are used as they stand.
    /// </summary>
    packageShopNewListItem,
    packageShopNewMainElement,
    packageShopNewSubElement,

    packageItemDetailElement,
	SoulGearItem,


	OverlapSkillItem,

    GuildRaidRankingListElement,
    GuildRaidRewardListItem,

    optionLanguageListItem,
	GuildMarkElement,
	GuildColorMarkElement,

	/// <summary>
	/// Keep the trailing entry last when appending, so earlier values do not move.
	/// </summary>
	EffectStringBossDirectingGUI,	// 보스전 잠시 재생 연출,

}
