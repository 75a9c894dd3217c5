/// <summary>
/// Values are implicit from 0, so any insertion renumbers every later screen.
/// </summary>
public enum MenuType : int
{
    // 로비
	Lobby,
	PVPLobby,

	// 월드 맵
	WorldMap,

	// 일일던전 인피니티
	DailyDungeon,
	InfinityDungeon,

	// 길드레이드
	GuildRaid,

    // 던전
    DungeonList,
    DungeonNormalDetailInfo,
    DungeonScenarioDetailInfo,
	DungeonResult,

    // 차원 던전
    DimensionList,
    DimensionDetailInfo,
	DiemnsionResult,

	// PVP
	PVPMain,
	PVPHistory,
    PVPViewReward,
    PVPGetReward,
	PVPResult,
	PVPHonorShop,


	// 원정대
	ExpeditionMain,
	ExpeditionOrganizer,
    ExpeditionReward,

    // 메뉴
    SubScenarioMenu,
    FriendMenu,
    AchievementMenu,
    LordMenu,
	HeroMenu,
    EquipmentMenu,
    EquipmentGradeUp,
    EquipmentSmelt,
    EquipmentOptionChange,
    SmeltMaterialChange,
    EquipmentDictionary,
    EquipmentDisAssemble,
	EquipmentDivert,
    CosutemGUI,
    Shop,
	Laboratory, // 실험실 제작
    InventoryCreature,
    InventoryAttackTeam,
    InventoryMonster,
    GrowStrongWayMenu,

	// Guild
    GuildManager,
    GuildLobby,
    GuildNoMember,
	CoinEventShop,

	// 희소 가챠 화면
	ContentsGroup,

	//-- 패키지 
	PackagesGroup,			// 나멸망 + 로컬 컨텐츠 상자
	PackagesGroup2,			// 나멸망 + 앱스토어 제안 상자

	GuildRaidDetailInfo,
	SoulGear,	// 주신 버프 UI

    //길드 상점
    GuildShop,

    /// <summary>
    /// None is the last member, so its value grows with every screen added before it.
    /// </summary>
    None
}
