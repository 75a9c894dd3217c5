// WidgetType 추가 후엔 FindGuiWidget() 에서
// 추가 윈도우 타입에 해당하는 string을 잡아줘서
// 잘 find하는지 확인 바랍니다.
// 이건 GUI_Widget_Base.cs에 해놨으니 위젯은 거기다 추가해주세요.

public enum WindowType
{
    /// <summary>
    /// 윈도우 뎁스를 비움
    /// </summary>
    None = 0,
    /// <summary>
    /// 현 Chattig 을 Popup 위로 Show/Hide 되도록 설정( 기본은 어떤 Popup 에도 가려짐 )
    /// </summary>
    Chatting,               // 채팅
    /// <summary>
    /// 현 SystemNotification  을 Popup 위로 Show/Hide 되도록 설정( 기본은 어떤 Popup 에도 가려짐 )
    /// </summary>
    SystemNotification,     // 시스템피드, 배틀메시지
    /// <summary>
    /// Implicit values from None = 0, so the order fixes every number; insert only at the end.
    /// </summary>
    Dialog,                 // 오브젝트(NPC) 대화
    InputBreaker,          // 입력방지 윈도우

    // GUI Popup
    RewardPopup,            // RewardInfo는 여러가지 형태로 오기 때문에 통합
    RewardIconPopup,    //보드보상들을 받는 팝업
    RewardRecruitPopup,
    BannerBackground,       // 씬이 Additive Mode로 나타날 때 Blur Background
    CharacterDetailPopupGUI,   // 캐릭선택화면


    /// <summary>
    /// Dialog and InputBreaker come before the popups, and the numbering runs straight through the
    /// groups.
    /// </summary>
    PurchaseRestoration,//복원외친팝업	

    HeroStatDetailPopup, //스탯 팝업
    MonsterDetailPopup, //몬스터 정보 팝업
    EquipmenInfoPopup,//장비 정보 팝업
	FriendRequestPopup,
    CharacterSkillDetailPopup, // 캐릭터 스킬 정보 팝업

	ItemDetailPopup,
	PackageShopSingleGUI,
    PackageShopTripleGUI,
    PackageShopListGUI,
    PackageShopMDGUI,
    PackageShopQuadGUI,
    PackageShopADGUI,
    PackageShopForHeroGUI,

    DimensionBreakDirectionPopup,   // 차원돌파!
    Blind,

    OwnProperty,            // 가지고 있는 재화, 소모아이템 팝업
    
    CheckAgeLimit,         // 연령층 제한 관련 팝업..
    ShopCheckGoods,         // 살까 말까 하시나요.     
    RepeatPlayGUI,          // 반복플레이 설정 페이지
	RepeatPlayRewardGUI,	// 반복플레이 보상 페이지
    RewardDetailPopup, //보상 상세정보를 확인할 수 있는 팝업

    PackageShopNewGUI,// 신패키지 조각패키지 종류 보이는 팝업
    PackageItemDetailGUI,// 신패키지 보상
	GuildRaidMapBonusPopupGUI,// 길드레이드 스테이지 추가 보상 정보
	/// <summary>
	/// Screen windows follow the popups in the same sequence; reordering changes their numbers.
	/// </summary>
	Title,
	CreateAccount,
	Login,
	NPALogin,
	MakeNickname,
	CharacterSelect,
	Patch,
	PolicyTerms,
	MainLobby,
	PVPLobby,
	LordInfo,
	FriendInfo,
	Expedetion,
	ExpedetionRegionReward,
	ExpedetionOrganizer,
	ExpedetionReward,
	WidgetGUIPrefabs,
	InventoryCreatureSmall,
	Option,
	CouponGUI,
	InventoryCreature,
	InventoryAttackTeam,
	InventoryMonster,
	InventoryEquipment,

	HeroInfo,
	HeroInfoDetailInfo,//캐릭터탭-정보탭
	HeroInfoCretureSkill,//캐릭터탭-스킬창
	HeroInfoPotentailUP,//캐릭터탭-차원돌파
	HeroInfoLevelUp,//캐릭터탭-레벨업팝업
	HeroInfoRebirth,
	HeroInfoEquipment,//캐릭터탭-장착템 
	HeroInfoSkillLevelUp,//캐릭터탭-스킬레벨업팝업
	EquipmentMenu,
	EquipmentGradeUp,
	EquipmentOptionChange,
	EquipmentSmelt,
	EquipmentDisAssembly,
    EquipmentAlchemyExpect,
	SmeltMaterialChange,
	EquipmentDictionary,

    EquipmentDivert,
    EquipmentDivertCheck,

    EquipmentMonthlySet,
    EquipmentTranscend,

	EventNotify,
	Mail,

    HeroInfoPotentialPrediction,

	PVP,
	PVPGetReward,
    PVPNewSeasonOpenPopup,

	LordMenu,
	SubScenario,

	//상점
	Shop,
	ContentsShop,
	EventCoinShop,
	GuildShop,
	ShopTopMenu,

	//제작대
	LaborartoryTopMenu,

	//던전
	DungeonWorldMap,
	DungeonList,
	DungeonInfo,
	DungeonInfoNormal,
	DungeonInfoScenario,
	DungeonInfoDimension,
	DungeonResult,
	DungeonDaily,
	DungeonMissionInfoPopup,		//지역던전 미션 팝업 
    
    DungeonBoard,
    HeroBoard,

    BoardReportPopup,

	FosterPopup,

	Achievement,

	DungeonClearRegionDirect, // 지역클리어 팝업

    LaboratoryGUI, // 제작 개편
	CostumeGUI,
	CostumeStat,

	LordMasteryPurchase, // 영웅 숙련도 구매

	DiceGameGUI,

	AccountSyncBoxGUI,
	
	EquipmentSetBonusPopup,

	DailyDungeoninfoPopup,

    ShopEquipPopupJewerly,
    ShopEquipFriendPopup,
    ShopEquipPopupBlack,

	Gacha,

	DungeonInfinityRewardPopup,
	DungeonInfinityRankingPopup,
	DungeonInfinityNewSeasonPopup,

	//길드 
	GuildNoMemberGUI,
	GuildLobbyGUI,
	GuildManagerGUI,
	GuildWritePopupGUI,
	GuildLogViewGUI,
	GuildAttendRewardPopupUI,
	GuildNagativePopupGUI,
	GuildWelcomPopupGUI,
	GuildAttendPopup,

	ChangeNickNamePopup,
    /// <summary>
    /// Values are implicit here too, so a new window placed mid-list renumbers all that follow it.
    /// </summary>
    StackCount,

    RepeatPlayStart,

	GuildManagePopupGUI,
	GuildMarkPopupGUI,	
	
	SoulGearGUI,
	SoulGearStat,
	SoulGearDetail,
	SoulGearGradeUp,

	OverlapSkillPopup,
    GuildRaidRankingPopupGUI,
    DungeonInfoGuildRaid,
    GuildRaidRewardInfoPopupGUI,
    GuildRaidNewSeasonPopup,
    GuildRaidRewrdResultPopupGUI,
    GuildRaidAllClearInfoPopupGUI,

    // 게임화면 페이즈
    GameGUI,                // GameScene
    GameStartGUI,           // 게임 최초 시작
    ActionButtonGUI,        // 게임 기능 버튼들
    BattleInfoGUI,          // 크리쳐, 몬스터, 경험치, 골드, 미션버튼 코드
    TurnTableGUI,
    CoopPlayDirectionGUI,   // 전멸하면 호출 되는 이펙트 GUI
    LordSkillGUI,           // 1, 2, 3번 영웅 스킬 관련
    LordSkillTitleGUI,      // 상단 초상화와 게이지 관련
    MenuButtonGUI,          // Ingame Pause Button
    PauseInGameGUI,         // Ingame Pause Popup
    SkillInfoGUI,           // Skill Information 아이콘과 메세지
    SkillTileOccupyGUI,     // Skill Information 아이콘과 메세지
    StrategyInfoGUI,        // 맵의 전략 타일 관련
    TurnMessage,            // 턴 시작을 알리는 애니메이션
    ScoreTableGUI,          // CoopBattle ScoreTableGUI
    PVPVSInfoGUI,           // PVP VSInfoGUI
    TurnNoticeGUI,          // PVP SelectFirstTurn에서 공속 따라 되는 메시지
    GameOver,               // 게임 종료 시, Win/Lose
    PVPSelectFirstTurn,     // PVP 선후공 Gui
    FriendChangeGUI,        // 원정마치고와서 친구변경하는 GUI 

    MiniShop, 				// 인게임미니샵
    ChangeController, 		//  PC CONDEITNUE CUNTROKKER
    BossAppear,				// 보스등장연출
    BossHUD,

	GuildRaidCharacterDetailPopup, // 길드레이드 스테이지 정보 팝업
	GuildRaidScroeGUI,	// 길드레이드 점수 GUI

	GuildRaidMapBonusGUI, // 길드레이드 스테이지 보상 정산

    /// <summary>
    /// The message box variants get consecutive values.
    /// </summary>
    MessageBoxGUIComplete,
    MessageBoxGUIIcon,
    MessageBoxGUICount,
    MessageBoxGUIResultAlram,
    MessageBoxGUISkipTutorial,
    MessageBoxGUITip,
    MessageBoxGUIPauseApp,

    MonthlyDeliveryBuyGUI,		// 월정액 택배 구매 
    MonthlyDeliveryPopupGUI,	// 월정액 택배 받기
    MonthlyDeliveryToastGUI,    // 월정액 택배 토스트
    NewMonthlyDeliveryToastGUI, // 신규월정액 택배 토스트

    AttendanceCheckPopupGUI,    // 출석도장 받기
    AttendanceCheckRenewGUI,    // 갱신된 출석 보상

    /////////////// 82_01에서 추가된 컨텐츠	//////////////
    ShorTermAttendancePopupGUI,         // 단기출석
    ShortTermDormantAttendancePopupGUI, // 미접속복귀자 단기출석


    UserReviewPopupGUI,	// 유저 리뷰 팝업


    VoicePatchGUI,

    GrowStrongPopupGUI,         // Grow Strong Popup

    GrowStrongDetailPopupGUI,   // GrowStrong detail popup

	SpawnSelectItemGUI,			// 브로마차 화염/폭발/충격 선택팝업

    /// <summary>
    /// The last entry; append new windows after it.
    /// </summary>
    GuildSkillInfoPopup, //길드기술 정보 팝업
    Banner,
    GuideQuestPopup,
    HeroPortraitPopupGUI,
    AccountRestore,
}
