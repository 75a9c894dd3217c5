/// <summary>
/// Each member's number is its translation key, so numbering must stay stable. Only GrowthSlow,
/// StatInteger and ComposePotential carry explicit values. Every other member is one more than the
/// member before it. Inserting, removing or reordering a member therefore renumbers everything
/// after it, up to the next explicit value or to the end.
/// </summary>
public enum UIText
{
	/// <summary>
	/// Numbering starts at zero here, so OK is 0, Cancel is 1 and Decision is 5.
	/// </summary>
	OK,
	Cancel,
	Close,
	GoNow,
	Init,//초기화
	Decision,//결정
	
	/// <summary>
	/// JobChangeDegree is 6, and the character-select group that follows starts at 7.
	/// </summary>
	JobChangeDegree,

	CharacterSelectTitle		,//캐릭터 선택
	MyWordTitle					,//전투 이벤트
	MyWord						,//내가 말하고 싶은 것
	DefaultMyWord				,//볼만하구만....
	MainMissionWin				,//임무 완수 성공"
	MainMissionLose				,//임무 완수 실패
	ChallengeMissionWin			,//도전 임무 완수 성공
	ChallengeMissionLose		,//도전 임무 완수 실패
	MonsterAverangeLevel		,//몬스터 평균 레벨
	CommonTurn					,
	CommandMissionLevel			,//지휘관 임무 레벨
	CommandMissionStrategy		,//지휘관 임무 공략법
	DungeonStart				,//임무 시작
	MainMissionShortDesc		,//임무 내용 안내
	ScenarioFirstClearRewardTitle	,//임무 최초 보상 안내 타이틀
	ScenarioFirstClearRewardDesc	,//임무 최초 보상 안내 설명
	ScenarioFirstClearReward		,//임무 최초 보상
	DungeonBestGrade				,//던젼 최고 등급 표시
	DungeonBestExplain				,//던젼 최고 등급 설명
	DungeonLevelTitle				,//던젼 난이도 이름
	DungeonInfoScoreLimitTitle		,//던젼 정보 점수 제한 타이틀
	DungeonInfoScoreTip				,//던젼 정보 점수 세부사항
	DungeonInfoMonsterTip			,//던젼 정보 몬스터 세부사항
	DungeonInfoScoreAsTurn			,//던젼 정보 턴에 따른 점수

	/// <summary>
	/// DungeonClearCount works out to 31. The first-reward titles that follow take 32 through 37.
	/// </summary>
	DungeonClearCount				,//던젼 클리어 횟수

	DungeonFirstRewardTitleNormal,//임무 최초 보상 안내 타이틀 "첫 클리어 보상[999]개 수령"
	DungeonFirstRewardTitleSpecial,//임무 최초 보상 안내 타이틀 "첫 달성 보상 [999]개 수령"
	DungeonNormalBasicRewardTitle,//임무 일반 보상 안내 타이틀 "첫 기본 보상 [999]개 수령"
	DungeonNormalPossibleRewardTitle,//임무 가능보상 타이틀 "가능성이 있는 추가 보상"
	DungeonNoramlTipTitle,//임무 일반 클리어 팁 타이틀 "일반 클리어 팁"
	DungeonResultGradeDesc,//임무성공 팝업 등급 설명

	/// <summary>
	/// The grade-up and compose group runs from 38 (GradeUpSuccess) to 46 (BattleSkillTarget).
	/// </summary>
	GradeUpSuccess				,//영웅 등급 강화 성공
	GradeUpFail					,//영웅 등급 강화 실패
	LvPlusValue					,//추가 레벨 값
	ComposeCreatureExp			,//사용 경험치
	ComposeCreatureGrade		,//사용 등급
	ComposeCreatureGradeUpCount	,//추가 등급
	ComposeResultCreatureExp	,//획득 경험치
	ItemCount					,//아이템 수량
	BattleSkillTarget			,//"배틀스킬 타겟"

	/// <summary>
	/// The lord mastery group runs from 47 to 57.
	/// </summary>
	LordMenuBattleMastery		,//"전투 숙련도"
	LordMenuSupportMastery		,//"지원 숙련도"
	LordMenuLackMasteryTotalPoint,//"사용하지 않은 총 레벨" 남은 숙련도 포인트
	LordMenuNeedMasterRequireMastery,// 달성해야 숙련도 필요 레벨 Nlv필요
	LordMenuDoYouUpgradeMastery,//승급 하시겠습니까?
	LordMenuMasteryEffect,//숙련도 효과
	LordMenuUpgradePlus,//승급 +
	LordMenuUpgradeMinus,//승급 -
	LordMasteryPurchaseTitle	,//"숙련도 구매"
	LordMasteryPurchaseExplain,//"보유한 숙련도 초기화, 재배정"
	LordMasteryPurchasePoint	,//"사용 포인트"

	/// <summary>
	/// The stat names run from 58 (CommonHp) to 72 (CommonManaRegen), which leaves 73 free for
	/// GrowthSlow below.
	/// </summary>
	CommonHp                   ,//체력
	CommonMp                   ,//마나
	CommonAp                   ,//전투력
	CommonDr                   ,//피해량
	CommonCr                   ,//치명률
	CommonDgr                  ,//회피율
	CommonMastery              ,//숙련도
	CommonMoveRange            ,//이동
	CommonNothing              ,
	CommonEmmune               ,//상태 이상 면역
	CommonPowerPoint            ,//강함포인트
	CommonHr                   ,//치유량
	CommonCar                  ,//방어력 감소량
	CommonCadr                 ,//대미지 증가량
	CommonManaRegen       	   ,//마나 회복량

	/// <summary>
	/// 73 equals the value the implicit count reaches here, so this anchor adds no gap. C# accepts
	/// duplicate enum values without complaint, so a member added anywhere above this line would
	/// silently share 73 with GrowthSlow. The same goes for every anchored value after it.
	/// </summary>
	GrowthSlow	 =73,//성장 느림
	GrowthNormal =74,//성장 보통
	GrowthFast   =75,//성장 빠름

	/// <summary>
	/// 76 follows GrowthFast at 75, so this anchor also matches the implicit count. A member
	/// inserted among the growth entries would collide with StatInteger.
	/// </summary>
	StatInteger	            =76	,//숫자
	StatPercent                ,//퍼샌트
	StatIntegerWithBasePlusBonus ,//`기본능력치 + 보너스 능력치`
	StatIntegerBasePlusBonus  ,//%기본능력치 + 보너스 능력치%

	//////////////////////////////////////// 합성
	ComposePotential = 80,//합성 가능한 포텐셜 목록 
	/// <summary>
	/// ComposePotential is pinned to 80, which is exactly where StatIntegerBasePlusBonus at 79
	/// leaves off. ComposeExp is therefore 81, and every later member is counted implicitly from
	/// here.
	/// </summary>
	ComposeExp,
	//////////////////////////////////////// 변신사전
	SelectItem,//조각을 선택하세요
	//////////////////////////////////////// 부대편성
	Base   ,
	/// <summary>
	/// Base is 83 and Hero is 84.
	/// </summary>
	Hero   ,
	//////////////////////////////////////// 아이템
	ChangeEquip,
	
	//////////////////////////////////////// 보물상자
	BookNo,//"%d번 지식상자"
	BookNoneContent,//"??? 지식상자"
	//////////////////////////////////////// 게임시작
	GameStartDungeonName,	// (던전의 이름)
	GameStartDungeonEpisode,// (%d장 n.m 번째 이야기)
	/// <summary>
	/// The shared Common labels start after the two game-start keys. With no anchor below 80, any
	/// insertion in this list shifts the numbers of all later keys.
	/// </summary>
	ClearTurnNotice,
	CommonGameMaster,
	CommonTimeEvent,
	CommonCheat,
	CommonIngredient,
	CommonEXP,
	CommonGrade,
	CommonLevel,
	CommonRebirth,
	CommonEnergy,
	CommonGold,
	CommonManaStone,
	CommonSpecial,
	CommonPotential,
	CommonCash,
	CommonCoin,
	CommonLord,
	CommonCoop,
	CommonCoopPower,
	CommonGrowth,
	CommonMove,
	CommonSkill,
	CommonAttackTeam,
	CommonNeedCondition,
	/// <summary>
	/// CommonIndex1 to CommonIndex5 are consecutive, so code could reach them by offset from
	/// CommonIndex1. Keep them adjacent and in order.
	/// </summary>
	CommonIndex1,
	CommonIndex2,
	CommonIndex3,
	CommonIndex4,
	CommonIndex5,
	CommonRemodel,
	CommonRemodel10,
	CommonResult,
	CommonDetailInfo,
	CommonInfo,
	CommonStat,
	CommonAdvantageTile,
	CommonFriendly,
	CommonWear,
	CommonAttackRange,
	CommonCastRange,
	CommonTarget,
	CommonTileInfo,
	CommonGradeUP,
	CommonUnset,
	CommonSmelt,
	CommonOptionChange,
	CommonSell,
	CommonMenu,
	CommonStrong,
	CommonPrice,
	CommonDungeon,
	CommonStory,
	CommonShop,
	CommonPVP,
	CommonDimension,
	CommonEnterDungeon,
	CommonManCount,
	CommonFind,
	CommonRefresh,
	CommonTurnEnd,
	CommonBuff,
	CommonDebuff,
	CommonChallenge,
	CommonBattle,
	CommonEnd,//종료
	CommonContinue,	// 계속...
	CommonJobType,	// 직업군
	CommonCombatType, //공격타입

	CommonTile    ,
	CommonDirection    ,
	CommonPhase   ,
	CommonClear   ,
	CommonExit    ,
	/// <summary>
	/// The time-left and time-ago formats are separate keys, one per unit. Each comment shows the
	/// shape of the text the key is expected to produce.
	/// </summary>
	CommonDayHourLeft	,//CommonDayHourLeft / 7일 전 남음 / n월 일 전 
	CommonHourMinuteLeft,//CommonHourMinuteLeft / 20분 전 남음
	CommonMinuteLeft,//CommonMinuteLeft / 20분 전 남음
	CommonSecondLeft,//CommonMinuteLeft / 20분 전 남음
	CommonDayEarlier,//CommonDayHourLeft 7일 전
	CommonHourEarlier,//CommonDayHourLeft 7시간 전
	CommonMinuteEarlier,//CommonMinuteEarlier 20분 전
	CommonLongTimeAgo	,
	/// <summary>
	/// The comment shows two zero-padded two-digit fields, so the text is expected to take two
	/// integer arguments. For example, 9 and 5 would give 09:05.
	/// </summary>
	CommonHourMinute	,//%02d:%02d
	CommonDay		,//일
	CommonHour		,//시
	CommonHourElapsed,// 시간이 지났습니다.
	CommonMinute	,
	CommonSecond	,
	CommonCountUnit	,//n개
	CommonLeftTime  ,//x일 x시간 : 남은 시간
	CommonEntry     ,//입장 가능
	CommonEntryTommorow,
	CommonNoEntry,//입장 불가
	CommonSelectButton,
	CommonSelectedButton,
	CommonDisableButton,
	CommonLordGauge,		//"현재주인레벨 / 최대 레벨"
	CommonConquerState,		//"해당하는 정복 상태 파라미터
	CommonLordSkill,		//"주인레벨스킬"
	CommonApply,
	CommonBonus,
	CommonMailFriendshipBox	,	//우정 치유의 선물상자
	CommonMailBox			,//메일 상자
	CommonMailEventBox		,//이벤트 보상 상자
	CommonMailReward		,//보상품
	CommonMission			,//임무
	CommonSelectSell		,//선택 판매
	CommonConditionSell		,//조건 판매
	CommonLevelUp			,//레벨업
	CommonRecommendedHero	,//추천 영웅
	CommonFreeCost			,//무료비용
	CommonReturnGame		,//게임 돌아가기
	CommonAchievePercentTitle,//"달성률"
	CommonMonsterInfo		,//몬스터 정보
	CommonLanguageSet		,//설정 언어

	CommonStoryReward		,//보상 목록
	CommonHideToday			,//오늘 하루 보지 않기
	CommonPortal			,//포탈
	CommonOpenCondition		,//오픈 조건
	CommonScore				,//점수
	CommonDontPurchas		,//"구매할 수 없음"
	CommonHeroGene			,//"히어로 유전자"
	CommonMaxLevel			,//"최고 Lv"

	ReDoInDungeonResult,//임무 다시하기
	NextDungeonInDungeonResult,//다음 이야기로
	SubScenaioStoryView,//임무 보기
	SubScenaioReView,//리뷰 보기
	SubScenarioProgress,//진행중
	SubScenarioPossible,//가능성
	///////////////////////////////////////////////////////////////////////////////////// 보상관련
	GetRewardRecieve,//"받기"
	/// <summary>
	/// The %d, %s and $1 markers in the comments on these keys are the arguments the looked-up text
	/// is expected to take. Changing a key's meaning means the text and its caller must change
	/// together.
	/// </summary>
	GetRewardLordSkill,//"%d 스킬"
	GetRewardGold,
	GetRewardManastone,
	GetRewardMonster,
	GetRewardCash,
	GetRewardEquipment,
	GetRewardItem,
	GetRewardGene,
	ClearReward,
	RewardFirstText,//첫번째 임무의 첫번째 보상
	RewardMissionText,//이번 임무의 보상
	Weapon,			//어떤 장비가 맞는지 타입(무기)
	Shield,			//어떤 장비가 맞는지 타입(방어구)
	Accessory,		//어떤 장비가 맞는지 타입(액세서리)
	EquipSpecialGradeUP,
	RemainGradeCount,//남은 강화 횟수
	CommonEquip,	// 장비
	EquipBonus,		// 장비 보너스
	EquipmentEquipBonus,// 장비 장착 보너스
	EquipComparison	,	//아이템 비교"
	EquipWeared,	//"A 착용중
	EquipSelected,	//"A 선택된
	EquipTakeOn,
	EquipTakeOff,
	EquipWearedHero,
	EquipDetailInfo,		//상세 정보
	EquipUpgrade,
	EquipSmelt,
	EquipChange,
	EquipBelongWear,	// 장착중인 장비
	EquipBelongNotWear,	// 미착용중인 장비
	EquipBelongDestory,	// 파괴 예정인 장비
	EquipFree,
	EquipDoChangeNBtoNB,
	EquipDoChangeNBtoB	,
	EquipDoChangeBtoNB	,
	EquipDoChangeBtoB	,
	EquipOptionChangeTitle,
	EquipOptionChangeDesc,
	EquipOptionChangeButtonTitle,
	/// <summary>
	/// EquipOpenSlotAt2Grade to EquipOpenSlotAt5Grade are consecutive, one per grade. An offset
	/// from the grade-2 key would land on the right grade, so keep them adjacent and in order.
	/// </summary>
	EquipOpenSlotAt2Grade,
	EquipOpenSlotAt3Grade,
	EquipOpenSlotAt4Grade,
	EquipOpenSlotAt5Grade,
	EquipWearingTitle,//착용한 장비
	EquipImpossibleTitle,//착용할 수 없음
	EquipDifferentTItle,//착용하려는 장비
	EquipSetEffect,
	EquipSet,
	EquipSetRateExplain,
	EquipSetBounusEffect,
	EquipUnkownPotential,

	EquipDisassembleButtonTitle,
	EquipDisassembleDesc,
	EquipDoDissemble,
	EquipDisassemblyResultTitle,
	EquipDisassemblyResultEachTItle,
	EquipDisassemblyResultDesc,
	EquipOptionChangeStart,
	EquipOptionNoneDesc,
	EquipDisAssemblyLockButtonOn,
	EquipDisAssemblyLockButtonOff,
	EquipSetItemPreconditionAtHero,
	EquipDisAssemblyAlchemyPoint,
	EquipDisAssemblyExplain,
	EquipDictionaryNormal,//일반 장비
	EquipDictionarySet   ,//세트 장비
	EquipDictionaryPlatinum,//플래치넘장비
	EquipDictionaryHaveCountTitle,//보유 종류
	// 강화
	GradeUPIngradient,
	GradeUPBefore,
	GradeUPAfter,
	GradeUPContinueTitle,
	GradeUPContinueStop,
    //제련
    SmeltUPBefore,
    SmeltUPComplete,
    SmeltUPAfter,
    OptionChangeBefore,
    OptionChangeAfter,
	SearchDungeon,//탐색중
	NewRegionOpen,//새로운 지역 개방
	NeedResource,//필요 자원
	RemainTurn,//임무완수까지 남은 턴
	SkillCastableNeedGetCreature,//특수스킬 사용의 필요조건
	SkillCastableNeedLevel	,//특수스킬 %d레벨

	//합성
	QuestionMark,//???
	ShowOnlyHaveHero,//가지고 있는 영웅만 표시
	GettingEXP,//획득 경험치
	CurrentEXP,//보유 경험치
	AfterComposeLevel,//진화후 레벨
	ComposeEXP,//필요 경험치
	ComposeIngredient,
	ComposeReulst,
	//윤회환생
	LeftToRebirthExp,//환생까지 필요한 경험치
	//카드팩트
	CellPriceGold,//셀가격 골드
	ConditionSellEquipmentDesc,//조건 설정 측정중인 장비
	ConditionSellEquipmentExceptionDesc,//조건 설정 비측정 장비
	ConditionSellMosnterDesc,//조건 설정 측정중인 몬스터
	ConditionSellMonsterExceptionDesc,//조건 설정 비측정 몬스터
	ConditionSellCount,//측정 개수

	SelectSellEquipmentConfirm,//선택한 장비를 판매하시겠습니까?
	ConditionSellEquipmentConfirm,//선택한 조건에 맞는 장비를 판매하시겠습니까?

	SelectSellMonsterConfirmWarning,// "레벨 n이상의 몬스터가 포함되있습니다.
	SelectSellMonsterConfirm,//선택한 몬스터를 판매하시겠습니까?
	ConditionSellMonsterConfirm,//선택한 조건에 맞는 몬스터를 판매하시겠습니까?
	ConditionSellEquipmentGradeCount,//"0등급 n개 이하
	ConditionSellMonsterLevelCount,//"n레벨 이하"


	CellNotSelectItem,//판매할 장비를 선택해주세요.

	MonsterInventoryTip,//몬스터 개수 표시줄일때 어케됨 설명이라...

	PotentailRemodel,
	PotentialUPQeustion,
	PotentialUPSelect,
	PotentialNoneGradeStone,
	PotentialGradeStone,
	BackToBeforeButtonTitile,
	SelectToAfterButtonTitle,
	BeforePotentialTitle,
	AfterPotentialTitle,
	ManaStoneHaved,
	PotentialSlotLevelUp,
	PotentialSlotLevelUpButton,
	PotentialSlotPhase,
	
	RebirthMaxCountAlert,//최대 윤회 횟수 초과
	RebirthCountAlert,
	RebirthMaterialForCreatures,//영웅
	RebirthMaterialForRock,//영웅돌
	RebirthMaterialForScissors,//영웅가위
	RebirthMaterialForPaper,//영웅보
	RebirthMaterialNeedToHero,//영웅만 환생 재료로 사용 가능
	RebirthMaxLevelTitle,//환생이 가능해지려면 최대 레벨이 되어야 합니다.
	RebirthEquipSlotTitle,//환생에 의해 장비 슬롯이 추가 된다.
	RebirthGetSkillTitle,//환생에 의해 스킬이 추가 된다.
	OpenPotentail,//포텐셜 개방 단계 진입

	GetHero,//영웅 획득
	GetCreatureByScenario,//"시나리오에서 Creature 획득"
	GetCreatureByDNA,//"DNA배양실에서 Creature 획득"
	GetCreatureByExpedition,//"익스페디션에서 Creature 획득"

	FirstRewardTitleAtDungeon,//시나리오에서 최초 보상표시할 때 타이틀 이름 "첫 클리어 보상 [999]개 수령"
	FirstRewardTitleAsChallenge,//임무돌파시 최초 보상표시할 때 타이틀 이름 "첫 달성 보상 [999]개 수령"
	FirstRewardTitleAsExpedition,//목표 점령시 최초 보상표시할 때 타이틀 이름 "첫 달성 보상 [999]개 수령"
	RemainContinentClear,//남은 대륙 클리어
	RegionContinentClear,//대륙 n개 클리어
	AllClearContinent,//모든대륙 클리어
	
	RecoveryGene,
	DialogEpisoding,//"이야기 입력중"
	DialogHeroGeting,
	/// <summary>
	/// The lock keys start at member 2 and end at member 5, and they are consecutive. Keep them
	/// adjacent so that an offset from LockAttackTeamMember2 stays valid.
	/// </summary>
	LockAttackTeamMember2,
	LockAttackTeamMember3,
	LockAttackTeamMember4,
	LockAttackTeamMember5,
	AIStateStandy,
	AIStateBattle,
	MailExplainFriendship,
	MailExplainExpeditionReward,
	MailExplainDailyReward,
	MailExplainAttendanceReward,
	MailExplainCoupon,
	MailExplainEventReward,
	MailExplainExpire,
	MailGetMail	,//"보상 받기"
	MailGetAllMail,//"전체 받기"
	MailResultGetAllMail,//일괄처리용 %d개 받았다 메시지
	MailResultGetAllMailWithoutExceptionMail,//일괄처리용 제외 된 메시지가 없음
	MailResultGetAllMailWithExceptionMail,  //일괄처리용 제외 된 메시지가 있음
	MailGOToMailBox,  //메일 상자로 이동
	MailInfinityDungeonReward,// 무한던전 보상
	MailCoocooBox,			
	GuildMailAttendanceReward,			
	PVPTitle,//PVP
	PVPNotice,//PVP 오픈 안내
	PVPSeasonOff,//PVP 시즌 오프 기간
	PVPNewSeasonOpen,//PVP 신규 시즌 오픈
	PVPAttackTeam,//방어 파티 설정
	PVPWholeRanking,//전체 랭킹
	PVPFriendRanking,//친구 랭킹
	PVPFindFriend,//친구 찾기
	PVPBattleHistory,//전공록
	PVPReward,//보상 획득
	PVPGetReward,//보상 받기
	PVPComposeTeam,//부대편성
	PVPStart,//대결 시작하기
	PVPTotalBattleCount,//총 대결 횟수
	PVPWinBattleCount,//승리 횟수
	PVPLoseBattleCount,//패배 횟수
	PVPWinBattleRate,//승리 확률
	PVPBattleWin,//승리
	PVPBattleLose,//패배
	PVPStamina,//스테미나
	PVPOffense,//공격
	PVPDefense,//방어
	PVPOffenseHistoryEmpty,//공격록이 비었습니다.
	PVPDefenseHistoryEmpty,//방어록이 비었습니다.
	PVPShowOnlyRevenge,//복수할 상대만 보기
	PVPRevenge,//복수
	PVPRevenged,//복수 함"
	PVPRevengeDefence,//보복 방어"
	PVPRevengeFail,//보복 실패"
	PVPRevengeSuccess,//보복 성공"
	PVPViewRewardTitle,//보상 내용보기팝업 타이틀
	PVPRankingReward,//순위보상
	PVPJoinReward,//참가자보상
	PVPGetRewardTitle,//보상 얻기 팝업 타이틀
	PVPRankingRewardMyInfo,//순위 보상
	PVPJoinRewardMyInfo,//참가자 보상
	/// <summary>
	/// The five advantage keys run from lowest to highest in consecutive values. Their order
	/// matches the order of their labels.
	/// </summary>
	PVPLowestAdvantage, // 최저 보스오브브
	PVPBelowNormalAdvantage, // 평균 이하 보스오브브
	PVPNormalAdvantage, // 평균 보스오브브
	PVPAboveNormalAdvantage, // 평균 이상 보스오브브
	PVPHighestAdvantage, // 최고 보스오브브
	PVPRankLabel,//PVP랭킹 탭 라벨
	PVPBattleHistoryLabel,//PVP전투내역 탭  라벨
	PVPMyRankLabel, // 나의PVP랭킹 탭 라벨
	PVPVisit,//방문하기
	PVPNextMatching,//다음 상대 찾기
	HonourPoint,// 명예포인트
	PrevHonourPoint,// 이전 명예포인트
	AcquiredHonourPoint,// 획득 명예포인트
	CurHonourPoint,// 현재 명예포인트
	RankInteger,// [0000] 등
	ScoreInteger,// [0000] 명예점수
	FrequencyInteger,// [000] 전공횟수
	PVPMoreRanking,//더 보기
	PVPSelectFirstTurn,//선공 선택
	PVPJoinTitle,// 결투장 참가
	PVPRewardNotice,// 보상일정 안내
	PVPMatching,// 상대찾기
	PVPRanking,// 순위
	PVPQuest,// 결투장참가
	PVPQuestObjective,// 목표
	PVPResetMatching,// 리셋하기
	PVPQuestRewardTitle,// 보상 안내
	PVPQuestRewardDesc,	// 순위 보상은 매 시즌 마다 지급되며 \n정해진 시간이 지나면 ,순위 변동 없이 지급
	SortTitle,//정렬 %s 기준
	SortChange,//오름차순 --> 내림차순
	ScrollToTop,//맨 윗 줄로 가기
	Expedition,//교외탐색
	ExpeditionRegionReward,//지역 목표 보상
	ExpeditionLevel,//탐색레벨
	Mercanery,//용병
	MyMercanery,//내용병
	ExpeditionEmptyMercanery,//아직 등록 해 놓은 용병이 없습니다.
	ExpeditionShouldChoiceMercanery,//초기 용병 %d명 선택 필요
	ExpeditionSetMercanery,//임시용병설정
	ExpeditionChangeMercanery,//임시용병변경
	ExpeditionExplainMercanery,//여기서 돌려보낸 용병은 %c %s에서 다시 만나게 됩니다.
	ExpeditionOrganizeTitle,//탐색에 나설 부대 편성
	ExpeditionOrganizeMapInfo,//해당 지역 정보 %s 레벨 %d
	ExpeditionOrganizeMyHero,//내 영웅 %d명 %s  레벨 %d
	ExpeditionOrganizeAutoSelect,//자동으로 영웅 선택
	ExpeditionOrganizeMercenaryCount,//최대 용병 %d명 중 %d명 출발!
	ExpeditionRewardNormal,//기본보상
	ExpeditionRewardOptainLordEXP,//획득 지휘관 경험치
	ExpeditionRewardOptainHeroEXP,//획득 추가경험치
	ExpeditionRewardOptainGold,//획득 추가 골드
	ExpeditionRewardAdditional,////이 외에 %d개의 가능성이 더 있습니다.
	ExpeditionRegionRateExplain,//+지역 별 비율 따로 설명
	ExpeditionRewardDefaultTime,//시간이 지날수록 더 큰 보상이 기다리고 있습니다.\n하지만 너무 늦는다면 곤란합니다.
	ExpeditionRewardAddExplain,//이벤트 보상은 설명 따로
	ExpeditionRewardDiscoverArtifact,//아티팩트 발견!
	ExpeditionIng,//탐색 중
	ExpeditionListWaiting,//대기 중
	ExpeditionListLetItGo,//임시 용병 돌려 보내기
	ExpeditionListFinish,//목표 인력 임무완수
	ExpeditionListOrganize,//목표 20% 추가 설정
	ExpeditionListFinishImmediately,//무료 종료하기
	ExpeditionListGetReward,//보상 수령하기
	ExpeditionListOpenSlot,//탐색 자리 개방 조건
	ExpeditionLevelNormalReward,//기본 보상
	ExpeditionLevelPlusReward,//추가 보상 확률
	ExpeditionLevelRedueImmediately,//작전시간 감소 부스터
	ExpeditionLevelSlotCount,//탐색 자리
	ExpeditionLevelDicoverRate,//추가 아티팩트 발견 확률
	ExpeditionLevelUpgrade,//외무국 승격
	ExpeditionLevelAskUpgrade,//외무국을 승격시키시겠습니까?
	ExpeditionLevelUpTitle,//외무국을 승격시키세요!
	ExpeditionStart,//파견 시작
	ExpeditionRequiredTime, //필요시간
	ExpeditionRewardFriendMercanery1,//맡길 수 있는 아이템
	ExpeditionRewardFriendMercanery21,//혜택 1
	ExpeditionRewardFriendMercanery22,//혜택 2
	ExpeditionRewardFriendMercanery3,//증원병력 보상
	ExpeditionRewardFriendship,//한계정복 완료 없이 가능
	ExpeditionPresentFriendship,//우정 선물 보내기
	ExpeditionRewardCompleteExplain,//장기 파견 가능
	ExpeditionRewardComplete,//탐색 완료
	//임무돌파
	VeryGoodPrediction,
	ExplainGoldenAxe,//%d턴 안에 임무 완수 \n %s 확률로 등장
	ExplainAngelShoes,// %c %d턴 이상 임무 진행 %s확률로 등장 \n %c 제한 때문에 임무돌파에서만 나옵니다.

	//친구
	FriendGameFriend,
	FriendFindFriend,
	FriendMakeFriend,
	FriendLeftGiftPoint,
	FriendFindDefaultText,

	WaitingAccept,//수락 대기 중...
	FriendVisitButton,//방문하기
	FriendRemoveButton,//추방하기
	FriendGiftPointButton,//GP 14 보내기
	FriendAddButton,//친구 추가
	FriendAcceptButton,//친구 수락
	FriendRefuseButton,//친구 거절
	FriendRequestTitle,//친구 요청
	FriendAddButtonTitle,//친구 추가
	SkillTileOccupyEffect,//아직 점령되지 못 하였습니다.\n빠른 %d턴 이내 점령시\n추가 %d 마나석
	BossAppearTitle,//"보스가 출현했다!\n 몬스터 패기확인"
	SkillTileHelper,//특수 칸은 임무 완수에 추가 보상이 필요한 곳입니다.\n \n 죽은 영웅은 특수 칸을 밞아도 작동 되지 않습니다.
	ItemTileHelper,//임무가 진행 되던 중 아이템을 얻었습니다.\n게임에서 만나면 꼭 챙기세요!
	ThisIsSkillTile,//이곳은 특수 칸입니다. 
	AllDiedInMainMission,//"임무 실패 \n 영웅 전체 사망"
	TurnOverInMainMission,//"임무 실패 \n 제한 시간 초과"
	TurnWarning,//제한 턴 몇 『남앗습니다!
	TurnNotice,//현재 턴 몇 Turn /남음 %d Turn)
	OpponentFirstTurnNotice,// 상대가 먼저 시작합니다.\n상대 공격이 끝나면 내 공격입니다.
	//주인
	LordLevelUPTitle,//"주신 승격!

	//////////////////////////// 스몰 인벤토리
	SmallInvenMercenary,///0%d/%d
	SmallInvenExplainExpedition,//교외 탐색에 나올 수 있는 히어로입니다.
	SmallSelectDungeonMercenary,//히어로 %d 명
	SmallSelectHero,
	SmallSelectFriendMercenary,//히어로가 도우러 왔습니다.
	GetStaminaAsLordLevelUP,//"스테미나 회복 +%d
	GetMasteryPointAsLordLevelUP,//"숙련도 포인트 +%d
	FullStaminaAsLordLevelUP,//승격 다했!
	UpgradeLordSkill,//"승급해 + "힘!

	///////////////////////////////// 도전임무시작시
	OpenChallengeTitle,//"임무돌파 개방!
	OpenChallengeAsIndex,//"%d장 x.y번 이야기를
	OpenMissionDesc,//완수하면 개방되는 컨텐츠!

	////////////////////////////////상태이상설명
	BuffDebuffInfo,//상태이상설명 : 상태이상 이름 0
	SkillDetailInfo,//설명 파라미터 0
	EmmuneInfo,
	PowerPointDetailPopup,//강함 포인트 보기 팝업 / 강함 포인트
	NeedReStartBecauseNewLanguage,

	///////////////////////////////// 채팅
	ChattingTitle,
	ChattingInput,
	ChattingSend,
	ChattingChannelChangeTitle,//채널 변경
	ChattingChannelChangeDesc,//채팅 채널을 변경합니다.\n이동할 채팅 채널 번호를 입력해주세요.
	ChattingChannelInput,//채팅 채널 번호를 입력해주세요.
	ChattingChannel,//채널
	ChattingChannelJoin,//채널 참여
	ChattingJoinGuideMessage,//  참가
	ChattingLeaveGuideMessage,
	ChattingServerNotice,//운영자
	ChattingBlock,//차단
	ChattingUnBlock,//차단 해제


	ChattingTabCommon,//전체
	ChattingTabGuild,//섭국
	ChattingGuildJoin,//섭국 가입
	ChattingShowGuild,
	ChattingCommonTitle,//전체
	ChattingGuildTItle,	//섭국

	ScenarioTitle,//지도에서 입력
	LostIslandTitle,//지도에서 입력
	WorldMapEventTitle,//지도에서 입력

	///////////////////////////// 단련
	ForsterTitle,
	ForsterDungeonBoardButtonText,
	ForsterDungeonBoardDesc,
	ForsterPotentialButtonText,
	ForsterPotentialDesc,
	ForsterEXPComposeButtonText,
	ForsterEXPComposeDesc,
	ForsterRebirthButtonText,
	ForsterRebirthDesc,
	ForsterEquipSetButtonText,
	ForsterEquipSetDesc,
	ForsterEquipGradeUPButtonText,
	ForsterEquipGradeUPDesc,
	ForsterOKButtonText,
	ForsterNontSelectButtonDesc,

	///////////////////////////////// 게시판
	BoardReadMore,
	BoardBlindContent,//블라인드된 글입니다.
	BoardReportTitle,//글 신고
	BoardReportWrongContent,//잘못된 내용입니다.
	BoardReportAdsContent,//광고성 글입니다.
	BoardReportSlangContent,//욕설을 포함한 글입니다
	DungeonBoardInputDefaultText,//모두에게 유용한 정보를 입력해주세요.
	HeroBoardInputDefaultText,//모두에게 유용한 정보를 입력해주세요.
	
	////////////////////////////// 게임
	GameStageBasicGameStart,//일반 스테이지 시작
	GameStageBossGameStart,//보스 스테이지 시작
	GameStageBossStageTitle,//보너스 스테이지
	GameQuit,//"게임 종료하기"

	ScoreTableTitle,//총 점수
	
	///////////////////////////// 상태이상 정보
	BuffIconInfo,//3턴 진행 동안 힘(20%) 증가중 

	MenuNotifyN,//"%d/N"

	///////////////////////////// 게노 정보
	GeneName,//"%d/%d문제"

	RecruitInfo,
	RecruitShop,
	RecruitDontKnow,//"발견 되지 않았!
	RecruitScenario,//시나리오"
	RecruitEvent,//이벤트"
	ClearRegionClearTitle,//대륙클리어
	ClearRegionChapter,//%d장
	ClearRegiondProlog,//부록!
	ClearNextStoryTitle,//특수 임무 개방
	ClearEndChapterDesc,//축하합니다. %d 클리어
	ClearStartChapterDesc,//보상을 수령하고 특수 임무를 즐기세요!

	//옵션세팅
	OptionTitle,	//옵션 세팅!
	OptionGameVersionTitle,//게임 버전 %s
	OptionBasicTableTitle,//사운드, 계정,인벤토리 등 기본 옵션
	OptionETCTableTitle,//알림, 언어, 룰렛 수동, 상태 이상 팁, 채팅 기타 옵션
	/// <summary>
	/// The toggle labels sit together, so adding one here renumbers every option, shop and
	/// subscription key that follows.
	/// </summary>
	OptionToggleOne,//1
	OptionToggleRoop,//~
	OptionToggleNo,//아니오
	OptionToggleOk,//예
	OptionToggleRe,
	OptionSoundTitle,//사운드 설정
	OptionSoundBGMTitle,//BGM 볼륨 조절
	OptionSoundEffectTitle,//Effect 볼륨 조절
	OptionShakeTitle,//룰렛 수동
	OptionPushTitle,//알림 설정
	OptionScenarioTitle,//미이수 이벤트 알림
	OptionWeatherTitle,//타임 이벤트 알림
	OptionCommunityTitle,//커뮤니티 알림
	OptionGameInquiryTitle,//게임 문의
	OptionLogoutTitle,//로그아웃
	OptionAccountLinkTitle,//계정 연동!
	OptionAccountLinkCompleteTitle,//계정 연동 완료!
	OptionAccountAlertDesc,//계정 연동 시 주의사항!
	OptionDropOutDesc,//회원탈퇴 시 주의사항!
	OptionDropOutAlertDesc,//회원탈퇴 시 게임에 대한 모든 데이터가 사라지며,\n이에 대하여 책임지지 않습니다.\n그래도 회원탈퇴 하시겠습니까?
	OptionNotice,//공지사항
	OptionGameGuide,//게임 가이드
	OptionProvision,//약관 및 개인정보취급방침
	OptionTimeZone,//시간대
	OptionGameDrop,//회원탈퇴
	OptionGameDeveloper,//개발자
	OptionAccountCertification,//계정 연동 인증하기
	OptionLanguage,//언어
	OptionServer,//서버
	OptionCustomerCenter,//고객센터
	OptionRestorationConsume,//구매복원
	OptionGraphicsLow,//그래픽 낮음
	OptionGraphicsMiddle,//그래픽 보통
	OptionGraphicsHigh,//그래픽 높음
	OptionGraphicsTitle,//그래픽 설정
	OptionDungeonUIModeTitle,//던전UI 설정
	OptionDungeonUILeft,//왼손
	OptionDungeonUIRight,//오른손
	OptionGraphicQuality,//그래픽 품질 설정
	OptionGraphicFrame,//프레임

	OptionAllNotify,//알림 설정
	OptionGameNotify,//게임 알림
	OptionNoticeEvent,//공고 및 이벤트
	OptionIOSPushNotify,//푸쉬알림 설정
	OptionNotifyNo,//비활성화
	OptionNotifyOk,//활성화


	OptionAllShake,//룰렛 수동
	OptionGameShake,//보스 룰렛 수동

	OptionNotifyAgree,//동의합니다
	OptionNotifyDisagree,//탈퇴를 원합니다.

	// 쿠폰 입력
	CouponTitle,//쿠폰 입력
	CouponDesc,//'루비'가 봉인된 쿠폰 코드를 입력하세요!

	LoadingWaitDesc,//받아야 할 선물이 있습니다. %d초 더 기다려주세요!
	ReplayScenarioDungeon,//다시 진행하는 임무 입니다.

	DimensionAttackTeam,//차원 회랑 영웅
	DimensionRematchingStage,//새로운 대전 준비
	DimensionStartGame,//차원 회랑 입장
	DimensionStageName,//단계 %d
	DimensionVSTitle,//대전 개시
	DimensionReMatchingTitle,//대전 방식 변경
	DimensionNotTileDesc,//대기 중이던 차원 회랑 요청은 //차원 회랑자동거절되었습니다.\n대전에 참가하신 분 중 후원하시고 싶은 분에게 후원 물자를 보내보세요.
	DimensionAllClear,//차원 회랑 모든 단계 클리어
	DimensionRestart,//더 도전하기

	Costume,//일부 의상은 영웅 선택창에서 확인해주세요!
	CostumeShowWeapon,//"무기 보기
	CostumeLordCostumeExplain,
	CostumeCostumeExplain,
	CostumeStatPopupTitle,//통계 보기 팝업
	CostumeStatLordExplain,//"으뜸 입을 때\n상승되는 능력치가 단일 영웅과 다름

	//업적
	AchievementPoint,//총 획득 포인트
	AchievementDaily,//일일 임무
	AchievementDungeon,//탐색 할 수 있음
	AchievementBattle,//대전
	AchievementHero,//영웅 의상
	AchievementEnchant,//강화
	AchievementMisc,//기타
	AchievementSubjected,//실행 가능한 조건

	// 업적 최신 업적
	// daily = 일일 업적
	// dungeon,exploration = 탐색
	// battle,dimension,pvp = 대전
	// character,costume = 영웅
	// enchant = 강화
	// misc,reward,task = 기타
	AchievementNotifyTagDaily,//일일
	AchievementNotifyTagDungeon,//탐색
	AchievementNotifyTagBattle,//대전
	AchievementNotifyTagHero,//영웅
	AchievementNotifyTagEnchant,//강화
	AchievementNotifyTagMisc,//기타

	//계정 연동및 게임 전체 계정관련 
	AccountConnectMessageBox,

	//방어팀 설정 팝업
	AttackTeamSet,
	AttackTeamSave,
	AttackTeamClear,

	//DNA배양실
	LaboratoryReceiptTimeGuide,//수령 가능 시간 안내
	LaboratorCollectionName   ,//마나석 집합 규칙
	LaboratoryGoldInfo        ,//금화 연구실
	LaboratoryEnergyCauldronInfo  ,//에너지 솥단지
	LaboratoryPowerCrystalInfo    ,//파워 크리스탈 정련
	LaboratoryTokenTraderInfo     ,//토큰상
	LaboratoryBuyPowerCrystalsButton,//파워크리스탈 구매
	LaboratoryNoTokens,//토큰 없음
	LaboratoryGreenTokens,//토큰 %d개
	LaboratoryBlueTokens,//토큰 %d개
	CommonFull,//가득 참
	LaboratorDrawCutsName     ,//제비뽑기 규칙
	LaboratorReceiptName		,//사전지급 규칙
	LaboratoryFreeButtonText	,//무료 준비해
	LaboratoryPayImmediateButtonText,//즉시 수령하기
	LaboratoryPayAdditionalButtonText,//추가 수령하기
	LaboratorPopupLevelText		,//곳에서 %s 연구실!
	LaboratorPopupLevelDesc		,//Lv. %d 돌파시 개방!
	LaboratorPopupTimeText		,//지속 시간
	LaboratorPopupCollectionAmountText,//생산량
	LaboratorPopupCollectionPaymentText,//파워 크리스탈 1 소비
	LaboratorPopupDrawCutsAmountText,	// 1000번 시도
	LaboratorPopupDrawCutsFreeCountText,// 무료 창 당 하루 15 회
	LaboratorPopupReceiptAmountText,//%d마나석
	LaboratorPopupReceiptTime0,//%d 후에 마나석 수령 가능
	LaboratorPopupReceiptTime1,//%.0f~%.0f 사이에 마나석 수령 가능
	LaboratoryTodayCompleteCreate,//DNA 연구소 생산 완료!
	LaboratoryAdditionalCreate,//DNA 연구소에서 교외 탐색에 나설 용병이 새로 배양되었습니다.다시 보시겠습니까?

	LaboratoryDrawCutsAdditionalCounts,
	LaboratoryGeneCultureDeviceName,
	LaboratoryGeneCultureInsertText,
	LaboratoryGeneCultureCultureText,
	LaboratoryGeneCultureWaitingText,
	LaboratoryGeneCultureCompleteImmediately,
	LaboratoryGeneCultureNeededGene,
	LaboratoryGeneCultureAcquirableGene,
	LaboratoryGeneCultureNotAvailble,
	LaboratoryGeneCultureInitWaitingTime,
	LaboratoryGeneCultureSelectHero,
	LaboratoryGeneCultureRandomHero,
	LaboratoryGeneCultureSelectiveHero,
	LaboratoryGeneCultureAcquiredHero,
	LaboratoryGeneCultureConfirm,
	LaboratoryHelpText,

	LaboratoryCommonUnknownRecuritDesc,
	LaboratoryBuleUnknownRecruitDesc,
	LaboratoryAllUnknownRecruitDesc,
	LaboratoryAcquiredCreatureAndGenes,

	//PVP로비
	PVPLobbyPVPDesc,
	PVPLobbyDimensionDesc,
	PVPLobbyCominSoonDesc,

	GachaRepurchase,//재구매
	GachaExit,//상점에 (상점 이름) 이 열렸습니다!

	//표시된 상품을 구입합니다.
	ShopPurchasePopupTitle,//구입할까요?
	ShopNeedCost,//필요비용

	//업적
	AchievementGetReward,//보상 획득
	AchievementRewarded,//획득 완료
	AchievementRewardTitle,//보상 받기
	AchievementGoMenu,//관련 메뉴로 가기

	EventMenu,
	EventTitle,//이벤트

	//타이틀
	TitleTouchScreen,//화면 터치
	TitleLoginWithGuest,//게스트로 로그인
	TitleLoginWithAccount,//계정으로 로그인..
	PatchingPercent,//데이터 체크 중.. 39%

	LoginID,//아이디
	LoginPW,//비밀번호
	LoginButtonTitle,//로그인
	LoginPoupTitle,   //로그인!
	LoginGuest       ,//게스트 로그인
	LoginCreateAccount,//회원가입
	LogginNickName    ,//닉네임
	MakeNickNameLord  ,//주인의 이름을 정해주세요.
	ReSetInDimention,//차원 회랑에서 다른 단계 보기 터치
	AttackTeamSlotDesc1,
	AttackTeamSlotDesc2,

	//스킬획득팝업
	GetNewSkill,

	//튜토리얼 아이템
	TutorialItem,//아굴이 가진 아이템. 터치하면 작동안합니다.
	
	//조합 제작
	SmeltMaterialMix,//제련
	SmeltMaterialDismantle,//분해
	SmeltMaterialMixDesc,//제작할 조각을 선택해주세요.
	SmeltMaterialDismantleDesc,//분해할 조각을 선택해주세요.
	SmeltMaterialDoMix,//조각 제련하기
	SmeltMaterialDoDismantle,//조각 분해하기
	SmeltMaterialComposeResult,//조각 %d필요
	SmeltConsumeCount,//현재\n소모 조각
	SmeltGainCount,//제련 후\n획득 최대 조각
	SmeltMaterialComposeAmountResult,//조각 %d개 제련 성공!
	SmeltItemNationalCount,//보유 개수

	//일일정보 팝업
	DailyInfoPopupDesc,//%s 의 영웅들을 집중적으로 키울 수 있습니다.

	TipTitle,//팁

	//계정 관리 회 원 탈퇴 안 내
	WithdrawExplain,//회원탈퇴 시 게임에 대한 모든 데이터가 사라지며, UWO가 진행한 이벤트의 쿠폰 데이터 역시 사라집니다.\n불이익을 감수하면서 탈퇴하시겠습니까? 회원 탈퇴 후 서비스 종료 시까지 동일 이메일로 재가입이 제한될 수 있습니다.
	WithdrawExplainForGuest,//회원탈퇴 시 게임에 대한 모든 데이터가 사라지며, UWO가 진행한 이벤트의 쿠폰 데이터 역시 사라집니다.\n불이익을 감수하면서 탈퇴하시겠습니까? 회원 탈퇴 후 서비스 종료 시까지 동일 이메일로 재가입이 제한될 수 있습니다.

	WithdrawConfirm,//회원탈퇴 확인
	WithdrawMakeSure,//정말로 탈퇴하시겠습니까?
	WithdrawWrongInputConfirmText,//입력한 확인어가 일치하지 않습니다.
	WithdrawFinish,//회원 탈퇴 완료
	WithdrawRollback,//회원 정보 복구
	WithdrawCheckWord,//탈퇴

	//베타 평가 팝업
	RatePopupTitle,//의견을 들려주세요!
	RatePopupDescription,//십일의 검은 기사 UWO 가 여러분들의 참여로 계속 발전하고 있습니다. 의견을 남겨주신다면 더욱 좋은 게임으로 만들어지지 않을까 경청하겠습니다. 많은 관심 부탁드립니다!
	RatePopupAccept,//참가할게요!
	RatePopupDecline,//괜찮습니다.
	RatePopupRemind,//다음에 알려주세요.

	//조작 방법안내
	ChangeControllerDesc,//마우스는 빠른 합성과 제련에도 사용됩니다!\n마우스로 합성 및 제련을 빠르게 하고 싶다면, 조작방법을 변경해주세요.
	ChangeControllerLeftButton,//다음에 하기
	ChangeConterollerRightButton,//마우스로 하기
	ChangeControllerDesc2,//조작방법 변경은 환경설정에서 가능합니다.
	DontShowAgainToday,


	//결제
	BuyImmediately,	//즉시 구매
	SubscriptionTerms,//약관 리스트(토씨하나안틀리고 약간의 수정도 허용하지않습니다. 순서 지켜주세요)
	ViewSubscriptionTerms,//확인

	//주주구독!
	MonthlyDeliveryCoocooPresent,//쿠쿠 배달
	/// <summary>
	/// The comment shows a day counter over a 30-day period, with the current day passed as %d.
	/// </summary>
	MonthlyDeliveryDay,//CHECK DAY %d/30
	MonthlyDeliveryPurchaseResult,//%s에 배달되었습니다.
	MonthlyDeliveryReceived,//수령완료
	/// <summary>
	/// $1, $2 and $3 in these comments are numbered placeholders, which is a different style from
	/// the %d and %s markers used elsewhere. The matching text has to use the same style its caller
	/// fills in.
	/// </summary>
	MonthlyDeliveryRenewAvailable,//$1로 갱신 가능 갱신 가능
	MonthlyDeliveryCoocooJewelPresent,//루비를 지급받으세요.
	MonthlyDeliveryDescription,//30일 동안 매일 한 번씩 $1 을 받으실 수 있습니다.\n$2
	MonthlyDeliveryPeriod,//만기 %d
	MonthlyDeliveryRemainCount,//%d 회 남음
	MonthlyDeliveryMessageWhenGotJewel,//루비를 드립니다!!\n스톱!! 음료수 라벨에 작성된 기한을 꼭 확인하세요!
	MonthlyDeliveryMessageWhenGotRenew,//수령 가능한 갱신이 배달되었습니다.\n기간 내 게임에 접속하시면, 갱신된 혜택을 받아가세요!
	MonthlyDeliveryRenewAvailableWithBonus,//아이템"$2"만기 30일 $3이 만기되기 전 기간 내 갱신을 $1의 보너스를 추가하여 받아가실 수 있습니다.
	MonthlyDeliveryRenewAvailableWithBonusNoColor,//30일짜리 배달이 만기되기 전 기간 내 갱신을 $1의 보너스를 추가하여 받아가실 수 있습니다.
	MonthlyDeliveryRenew,//갱신하기
	MonthlyDeliveryPromotion,//프로모션
	MonthlyDeliveryCheckMailBox,//모든 보상이 우편함에 배달되었습니다
	MonthlyDeliveryRightToCancel,//전자상거래 등에서의 소비자 보호에 관한 법률 제 17조 제2항에 의거하여 청약철회 시, 해지 및 수수료는 거래 내용이 게재된 우편물 등(전자우편 포함)을 받은 날로부터 7일 내 구매취소 신청 후 거래 금액에서 결제사별 규정에 의거한 수수료를 제외하여 환불됩니다. (단, 7일이 지나고 콘텐츠를 모두 소모하면 해제할 수 없습니다.)
	MonthlyDeliveryPurchaseResultRenew,//%s가 갱신되었습니다.
	MonthlyDeliveryRenewAvailableBubble,//갱신 가능!
	MonthlyDeliveryPromotionMailBox,//$1 획득완료! (우편함 도착!)
	MonthlyDeliveryReceivedImmediately,//수령달서!
	MonthlyDevlieryExtendInPeriod,//현재 만기까지 %d일 남았습니다!
	MonthlyDevlieryExtendBonus,//기간 내 갱신 %d보너스가 적용됩니다.
	MonthlyDeliveryLeftDay,//D-%d

	//샵 OK
	ShopEventEnableEquipQuality,//착용 장비 품질
	/// <summary>
	/// The date is three integers separated by dots, and the time below is two zero-padded
	/// integers.
	/// </summary>
	ShopEventYearMonthDay,//%d.%d.%d
	ShopEventHourMinute,//%02d시 %02d분
	ShopExpandInventory,//인벤토리 확장
	ShopGoInventory,//인벤토리로 이동
	ShopHonorShop,//명예상점
	ShopHonorCoocooScrip,//쿠쿠의 증표
	ShopHonorLeftTime,//남은시간

	//출석
	AttendanceCheckTitle,//출석!
	AttendanceCheckRenew,//을 갱신해주세요.
	AttendanceCheckRefreshTime,//시간 갱신!
	AttendanceCheckNotice,//1달 내내 출석을 하지 않거나 하루에 30분 이상 플레이 하지 않으면 무료 마나석을 받아갈 수 없습니다. 접속을 중단하면, 1달 뒤 장비 사용이 중단되고 일정 시간 후 삭제됩니다. 명심해주세요!
	AttendanceTitleInLobby,//1달 내내 출석을 해야 하는 이유

	//보물상자 상세 풀이
	DetailDescriptionGold,//골드, 합성, 쿠쿠에서 거래 가능
	DetailDescriptionCash,//착용 장비 품질 상승
	DetailDescriptionManastone,//강화, 합성에 사용 가능
	DetailDescriptionGacha,//특별한 보스에 따라 결과 차이
	DetailDescriptionFriendshipPoint,//쿠쿠에서 거래 가능
	DetailDescriptionStamina,//스테미나 증가, 주인 레벨 +1

	SettingStrategy,//전략 설정

	//계정 연동시 나타나는 체크리스트
	StartAccountSyncTitle,//계정 연동 중....
	RefillCount,//n회 충전!
	PurchaseLimitDaily,//일일한계
    PurchaseLimitMonthly,//당월한계
    PurchaseLimitLifely,//평생한계

	LoadingSetEquipmentTitle,//장비를 착용하면 %d HP, %d 공격 해요.

	SocialInviteFriend,//소셜 초대장 보내기
	SocialInviteFriendTitle,//십일의 검은 기사에 초대한다냥!
	SocialInviteFriendContent,//용사님을 십일의 검은 기사에 초대한다냥!
	SocialInviteFriendURL,
	SocialInviteFriendURLForIOS,

	TitleWaitGoLobby,//잠시 후 로비로 이동합니다.

	OwnProperty,//보유 재화
	OwnPropertyExplain,//환불 규정
	OwnPropertyTotalProprerty,
	OwnPropertyCashProprerty,
	OwnPropertyFreeProprerty,

	ShopCheckItem,//아이템에 표시된 수치를 확인해주세요
	ShowSpecialTradeLow,
	ShowPurchaseTradeLow,

	//약관
	ParentAgreement,//법정대리인 동의
	ParentAgreementContent,
	AgeLimitGuide,//아래 기입 후 아래 버튼을 터치해주시면, 게임을 이용할 수 있습니다.
	BirthYear,//생년월일
	BirthMonth,//나이
	BirthConfirm,//생년월일을 확인(이내용 수정하지마)
	PolicyTerms,//이용약관
	PolicyTermsGuide,//약관에 동의하시면 ‘동의함’ 을 터치해주시면 게임을 이용할 수 있습니다.

	//보이스 팩
	HeroVoiceAskDownloadInTitle,
	HeroVoiceAskDownloadInLobby,
	HeroVoiceDownloadCompleted,
	HeroVoiceTitle,
	HeroVoiceAdditionalDownload,
	HeroVoiceNotAvailableLanguage,
	HeroVoiceLastestVersion,
	HeroVoicePatchTitle,
	HeroVoiceTip,
	HeroVoiceSelect,
	HeroVoiceDownload,
	/// <summary>
	/// One key per voice language, in consecutive order.
	/// </summary>
	HeroVoiceKorean,
	HeroVoiceEnglish,
	HeroVoiceJapanese,
    HeroVoiceChinese,
    HeroVoiceChinese_CN,

	//서버 선택
	ServerSelectTitle,
	/// <summary>
	/// One key per server region, in consecutive order.
	/// </summary>
	ServerFrontier,
	ServerGlobal,
	ServerAsia,
	ServerKorea,
	ServerJapan,

	CommonRecommend,// 추천
	RecommendButotnTitle,// 서버 선택

	//출석 이벤트 
	EightAttendanceRewardEvent,

	// 무한 던전
	CommonInfinityDungeon,// 반월의 미궁
	InfinityDungeonLevelTitle,// 난이도 선택
	InfinityDungeonLevelNormal,// 노말 모드 이벤트 기간
	InfinityDungeonLevelHard,// 하드 모드 이벤트 기간
	InfinityDungeonInitTimeTitle,// 탐색 시작 시간
	InfinityDungeonInitTime,
	InfinityDungeonClearStageTitle,// 달성 구간
	InfinityDungeonClearStage,
	InfinityDungeonRewardInfoTitle,//  보상 목록
	InfinityDungeonRankingTitle,// 랭킹
	InfinityDungeonLevelPopupTitle,//난이도 선택 팝업 제목
	InfinityDungeonRankingRegTime,// 랭킹 집계 시간
	InfinityDungeonAlreayGetReward,// 보상수령 완료.
	InfinityDungeonRewardPopupTitle,//보상목록 팝업 제목
	InfinityDungeonRankingPopupTitle,//랭킹 팝업 제목
	InfinityDungeonScoreTurnLimitTitle,//점수 제한시간
	
	// 이벤트 유료재화
	EventCoinButtonTitle,//무료
	CommonFunctionallity,//일부 기능 제한
	EventCoinDescInDungeonList,
	EventCoinEquipmentGradeUPDesc,//보유한 장비가 주화로 '방금 진급' 때 되돌릴 수 있습니다.
	EventCoinEquipmentGradeUPLabel,
	EventCoinEquipmentGradeUPAdd,
	EventCoinEquipmentGradeUPDel,
	EventCoinEquipmentHaveCostTitle,//장비 잠금 강화 제
	EventCoinShopTab1,//"유료 룬"
	EventCoinShopTab2,//보물 "창고"
	EventCoinCoocooScriptTab1,//진급 관리
	EventCoinCoocooScriptTab2,//쿠쿠가 위탁
	EventCoinEventLeftTimeDays,

	
	//이름 변경
	ChangeNickNamePopupTitle,//닉네임 변경
	ChangeNickNameDesc,//에
	ChangeNickNameWarning,//변경할 닉네임을 %s 에 입력해주세요
	ChangeNickNameComplete,//닉네임이 %s 로 성공적으로 변경되었습니다!

	GetCreatureGene,//이 영웅 %d셤 획득!
	Use,//사용
    
 	// 반복수행 GUI
	RepeatPlayGUITitle,
	RepeatPlayExplain,
	RepeatPlayStamina,//스테미나 %d/%d
	RepeatPlayCount,//진행횟수 %d/%d
	RepeatPlayExplainMercenary,//통해 획득한 경험치는 전부 여기로 오게 됩니다.
	RepeatPlayAutoSelectMercenary,//영웅 자동 선택
	RepeatPlayRewardTitle,//[받은 보상] 소지금 초과 보상을 포함해 수량 표시
	RepeatPlayClearCount,//완료 %d회
	RepeatPlayAccumulatedStamina,//누적 소비 스태미나 %d
	RepeatPlayCoocooBoxCount,//받은 증표 %d
	RepeatPlayFinish,//시작 중단하기
	RepeatPlayKeepTry,//계속하기
	RepeatPlayTimes,//%d회 반복하기
    
	// 업적스킬장비 최적화
	EquipDivert,//분류
	EquipDivertOwn,//착용 장비
	EquipDivertMeterial,//제련 소재
	EquipDivertResult,//결과물 일괄처리
    
	EquipAlchemyCoocooSetModScript,//기본 등급 '이하'를 상품 제련으로 분해
	EquipAlchemyCoocooScript1,//"제련 모드를 선택한 장비를"
	EquipAlchemyCoocooScript2,//"분해합니다."
	EquipAlchemySetMode,//일괄 처리 대상 선택
	EquipAlchemySetModeCount1,
	EquipAlchemySetModeCount2,
    
	EquipMonthlySet,//[월간] 세트 장비
	EquipMonthlyTitle,//【월간 세트 장비】
	EquipMonthlyExplain,//가진 장비는 고집하고 월간 세트를 구성하는 장비를 구입/강화 한 번에 만듭니다. 매월 1일 오전 09시에 기존의 월간 세트가 사라지고 다음 달 월간 세트가 나타납니다.
	EquipMonthlyExplainTime,//시간 남음
    
	EquipTranscend,//장비 초월
	EquipTranscendBeforeEnchantMax,
	EquipTranscendAfterEnchantMax,//초월 후 최고 강화 횟수 %d 횟수
	EquipTranscendPopupTitle,//장비 초월
	EquipTranscendPopupDesc,
	EquipTranscendSetSSCount,//SS 착용 개수
	EquipTranscendSetSCont,
	EquipTranscendSetACount,//A 제품 착용 개수
	EquipTranscendSetPlatinumCount,//플래티넘착용 수
	EquipTranscendCheckDesc,//초월 세트 수령(가진 장비 선택함)
	EquipTranscendItemDesc,
	EquipTranscendBeforeTitle,// 장비 초월(전)
	EquipTranscendAfterTitle,// 장비 초월(후)
	EquipTranscendMaterialTitle,//초월 세트 아이템
	EquipTranscendResultTitle,//장비 초월(결과)
    
    
	DormantAttendanceUser,//오랜만이에요.
	NewAttedanceUser,//반갑습니다.
    
	////////////////////////////////길드 레이드
	GuildRaidInitTitle,//  초기화 시간
	GuildRaidRinkingTitle,//  시즌 종료까지 남은 시간
 	/// <summary>
 	/// These guild raid lines are indented with a stray leading space. That has no effect on their
 	/// numbers, which still follow on implicitly from GuildRaidRinkingTitle.
 	/// </summary>
 	GuildRaidInitTime,
 	GuildRaidRankingInfo,
 	GuildRaidRewardInfo,
 	GuildRaidRewardReceive,
 	GuildRaidRankingPopupTitle,//길드 랭킹
 	GuildRaidRankingCurrentRank,//""현재 순위
 	GuildRaidRankingJoinTitle,//""(%d명 어서오세요)
 	GuildRaidRankValueText,//%d위
 	GuildRaidRankingLastWeekTop,//%d월 %d주차 팀 순위 1위
 	
 	GuildRaidDungeonDetailMyScore,//나의 점수
 	GuildRaidTurnGradeDesc,//턴 등급 제한
 	GuildRaidMapBonusPopupTitle,//등급 별 기여도
 	GuildRaidNewSeasonLastTopGuild,
 	GuildRaidRewardResultPopupTitle,//레이드 보상 받기
	GuildRaidRewardResultDesc,//%s레이드 최종 보상 획득!
	
 	GuildRaidAllClearPopupTtitle,//모두 청소!
 	GuildRiadAllClearPopupDesc,//완수 시즌 %d의 결전드레드노드가 드디어 패배했습니다!
 	GuildRaidAllClearDungeonClear,//%d/%d 던전 클리어
 	GuildRaidAllClearScenarioOpen,//※ 시나리오 %d화 개방
 	GuildRaidRewardTitle,//""보상 안내
 	GuildRaidRewardInfoPopupTitle,//보상 안내
 	GuildRaidRewardInfoPopupDesc,//축하합니다!2h후에 메일함에 보상이 배달됩니다.""
 	GuildRaidRewardTabDaily,//실시간 보상
 	GuildraidRewardTabDailyGuild,//일간 보상열/길드 순위
 	
 	GuildRaidRewardTabWeek,//길드 레이드 보상
 	GuildRaidResultCurrentScoreTitle,//현재 길드 전체점수
 	GuildRaidRewardAddScoreTitle,//기여한 점수
 	GuildRaidRewardHighScoreTitle,//최고 기여 점수
 	GuildRaidKeyCnaYouUseKey,//가지고 있는 열쇠%d%s입장할 수 있습니다.
 	GuildRaidKeyCnaYouUseCash,//가지고 있는 열쇠%d%d캐시를 사용하여 입장할 수 있습니다.
 	GuildRaidCharacterDetailTitlte,
 	GuildRaidCharacterDetailPlayer,
 	GuildRaidCharacterDetailMonster,
 	GuildRaidCharacterDetailDesc,
 	GuildRaidScoreInfoTitle,//레이드 기여도 계산
 	GuildRaidSpawnSelectRandomTitle,//추천 스폰입니다.
 	GuildRaidSpawnSelectInitTitle,//스폰을 선택합니다.
 	GuildRiadHighScoreTitle,
 	GuildRaidRewardLastRankTitle,//전체 순위 중 하위 25% 이하

 	///////////////////////////////////////// 소울기어/ 애장품
 	SoulGearExplain,
 	SoulGearStatPopupTitle,//애장품 스탯
 	
 	GuildShopTabName1,//길드 상점
 	GuildShopTabName2,//시이지
 	GuildShopCoocooScrip,//쿠쿠의 증표
 	SoulGearGetChangeItem,//잔 교환
 	SoulGearMoveHeroList,//보유 영웅으로 이동
 	SoulGearEnableSummon,
 	SoulGearDisableSummon,
 	SoulGearPackageGoods,
 	SoulGearReserved,//예약됨
 	SoulGearReservedExplain,
 	SoulGearDetailButton,//상세보기
 	SoulGearShowOption,//전투력 증진 옵션
 	SoulGearWeapon,//"녹색 무기
 	SoulGearWing,//"그린 윙
 	SoulGearOwnTitle,
 	SoulGearChangeItemExplain,//일반전투력 증진 옵션 중복 발생 시 대체
 	SoulGearOverlapSkillTitle,//"중복 능력"
 	SoulGearSetEffectTitle,
 	/// <summary>
 	/// Tutorial is the last member, so adding a new key after it is the only change that leaves
 	/// every existing number untouched.
 	/// </summary>
 	Tutorial,
 	AccountAlreadyLinkedWithInfo,
 	AddSlots,
 	DailyRewardInfoPopup,
 	DateFormat,
 	DateFormatUS,
 	DropOutAccountGuest,
 	DropOutAccountRegistered,
 	GuideQuestOrder,
 	LostHeroesInfoCurrent,
 	LostHeroesInfoDate,
 	LostHeroesInfoDesc,
 	LostHeroesInfoSubTitle,
 	LostHeroesInfoTitle,
 	LostHeroesInfoUpcoming,
 	OfferwallFailedNotification,
 	OfferwallRewardNotification,
 	Privacy,
 	SwitchAccount,
 	TermsOfService,
 	UsefulTips,
}
