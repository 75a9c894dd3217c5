using UnityEngine;

/// <summary>
/// Values are explicit and have gaps (4, 5, 17 and 21 are unused), so the numbers are stored or
/// exchanged as identifiers; never renumber an existing member, and add new ones with fresh values.
/// </summary>
public enum TutorialCompletedType : byte
{
    None                        = 0,
    SetGearEquip                = 1,    // 장비 장착
    Potential                   = 2,    // 잠재력
    ChallengeMission            = 3,    // 업적
    Compose                     = 6,    // 합성
    SetPartyAlfredo             = 7,    // 파티 재배치 알프레도
    LordSkillSelect             = 8,
    LordSkillMastery            = 9,
    Rebirth                     = 10,   // 용병 환생
    Expedtion                   = 11,   // 원정
    SubStroy                    = 12,   // 용병 스토리
    UseLordSkillInDungeon       = 13,   // 로드 스킬 사용 ( 원정-던전 )
    StartTutorial               = 14,   // 튜토리얼 전체 시작
    SetPartySraca               = 15,   // 파티 재배치 스라카
    HiredSolider                = 16,   // 용병 고용 
    DimensionSurment            = 18, // 차원 토벌대
    HonorFight                  = 19, // 아레나
    Laboratory                  = 20, // 랩
    UseMercenary                = 22, // 용병 사용
    ShopFreeGacha               = 23,   
    GuildFirstOpen              = 24,   // 연합기능 최초 오픈
    EquipmentDivert             = 25,   // 장비 전환
    /// <summary>
    /// The three equipment steps named here run in sequence, so one completion value covers
    /// enhance, transcend and compound together.
    /// </summary>
    EquipmentExtract            = 26,   // 장비 강화, 초월, 분해 ( eq_enhance, eq_transcend, eq_compound 순차적으로 사용한다.
    RaidBattleAttackTeam        = 27,   // 레이드 전투 진입 및 우리 부대 승리
    UseGuildSkillInDungeon      = 28,   // 레이드에서 연합 스킬 사용 ( 로드스킬과 통합사용중)
    SoulGearEquipment           = 29,   // 기어 장착
    EquipmentTranscend          = 30,   // 장비 초월
}

/// <summary>
/// Members after None are numbered implicitly from 1 in declaration order, so inserting or
/// reordering a member shifts every later value; append new entries at the end only.
/// </summary>
public enum TutorialFileList : byte
{
    None                        = 0,
    StartGameTutorial,         
    Setequipgear,               // 장착
    Selectlordskill,            // 로드스킬
    Heroexpcompose,             // 훈련
    Heropotentionupgrade,       // 잠재력
    LordMasteryUpgrade,         // 숙련도
    SetPartyAlfredo,            // 알프레도 파티 재편성 
    SetPartySraca,              // 스라카 파티 재편성
    SubStroy,                   // 서브스토리
    UseLordSkill,               // 로드스킬 사용
    HiredSoldier,               // 용병 고용
    ChallengeMission,           // 도전과제  
    UseMercenary,               // 용병 교체
    ShopEquipGacha,
    NewExpedition,              // 원정, 차원원정
    GuildOpenMenu,              // 연합 최초 오픈
    EquipDivert,                // 장비 전환
    EquipExtract,               // 장비 강화, 초월, 분해 (eq_enhance, eq_transcend, eq_compound 순차적으로 사용한다.
    RaidAttackTeam,             // 레이드에서 공격팀에 들어오는 설명
    RaidGuildSkill,             // 레이드에서 전투 시작 후 길드 스킬 설명
    SoulGearEquipment,          // 기어 장착
    EquipTranscend,             // 장비 초월
}


// 튜토리얼에서 필요한 string 데이터 enum
public enum TutorialStringType : int
{
    UITutorialCompleted         = 0,    // 튜토리얼 완수 하였습니다.
    DungeonTutorialCompleted    = 1,    // 모든 튜토리얼을 완수하였습니다.
    IntoDungeon                 = 2,    // 미션 시작
    KeepTutorial                = 3,    // 튜토리얼을 계속 진행하시겠습니까?
    GuildContent                = 4,    // 길드기능 내용 문서
}

// 튜토리얼 퀘스트 번호들
public enum TutorialNumbering : int
{
    None                    = -1,
    Substory                = 1000,
    Equipment               = 1010,
    Potential               = 1020,
    HiredSoldier            = 1030,
    ComposeExp              = 1040,
    SetPartyAlfredo         = 1050,
    LordSkill               = 1060,
    LordMateryUpgrade       = 1070,
    Rebirth                 = 1080,
    Expedition              = 1090,
    UseLordSkill            = 1100,
    StartTutorial           = 1110,
    SetPartySraca           = 1120,
    ChallengeMission        = 1130,
    LostIsland              = 1140,
    DimensionSurment        = 1150,
    HonorFight              = 1160,
    Laboratory              = 1170,
    AccountConnect          = 1180,
    UseMercenary            = 1190,
    FreeShopEquipGacha      = 1200,
    AlramEquip              = 1210,
    AlramCompose            = 1220,
    AlramPotential          = 1230,
    AlramNeptis             = 1240,
    AlramLordMastery        = 1250,
    AlramExpedition         = 1260,
    AlramLostIsland         = 1270,
    AlramLaboratory         = 1280,
    AlramHonorFight         = 1290,
    ShowAutoPlayBox         = 1300,
    NewExpedition           = 1310,
    InfinityDungeon         = 1320,
    AlramGuildOpen          = 1330,
    GuildOpenMenu           = 1340,
    EquipDivert             = 1350,     // 장비 관련 튜토리얼 (장비 전환)
    EquipExtract            = 1360,     // 장비 관련 튜토리얼 (강화, 분해, 초월)
    RaidAttackTeam          = 1370,     // 레이드 관련 튜토리얼 (팀 전투 진입 시 이펙트 및 게임 시스템 변경)
    RaidGuildSkill          = 1380,     // 레이드 관련 튜토리얼 (연합 스킬 UI)
    AlramSoulGear           = 1390,     
    SoulGearEquipment       = 1400,     // 기어(소울기어) 장착
    EquipTranscend          = 1410,     // 장비 초월 
}

/// <summary>
/// Only two buttons exist, and their values 0 and 1 can serve directly as indexes.
/// </summary>
public enum TutorialSpecialButton : byte
{
    LordSkillButton         = 0,
    MercenaryButton         = 1
}

/// <summary>
/// AllClose is 0, so a cleared or default value means every tutorial GUI element is closed.
/// </summary>
public enum TutorialGUIRes : byte
{
    AllClose                 = 0,
    FadeScreen               = 1,
    HoleFadeView             = 2,
    MarkCircle               = 3,
    ExplainContent           = 4,
    ArrowAniSprite           = 5,
    MiniDialogue             = 6,
    NoTouchMessage           = 7,
    ArrowNormal              = 8,
    AutoGridBox              = 9,
    StrategyBox              = 10,   // 전략창
    MonsterListInfoBox       = 11,
    FingerMark               = 12,
    DestinationMark          = 13,
    DirectDestMark           = 14,
    TutorialLordResultRewardGUI = 15,//튜토리얼 보상 창
    TutorialSystemMessage       = 16,
    TutorialKeepButton          = 17, // 계속진행 버튼
    TutorialSkipButton          = 18, // 건너띄리기 버튼
    Marker                      = 19,
}

public enum TutorialDirectingEvent : byte
{
    EquipDivertSelectButton = 0, //세번째 네모박스에 클릭이펙트 
    EquipDivertButton       = 1, //장비전환 버튼         
    EquipExtractCompletedGauge= 2,   //초월과 강화 게이지 작동
}

/// <summary>
/// The first seven values describe why a tile cannot take a spawn or that a position was saved;
/// values 7 to 12 ask whether each spawn slot in turn is ready, in slot order.
/// </summary>
public enum SpawnEventMessage : byte
{
    NoTile                      = 0,    //없는 타일
    DisableSpawn                = 1,    //스폰 불가
    HasDecoration               = 2,    //배경 있는 타일
    CanNotSpawn                 = 3,    //못 스폰 하는 타일
    ErrorSpawnCharacter         = 4,    //오류 캐릭터
    HasSomethingOnTile          = 5,    //뭔가 있는 타일
    SavePosition                = 6,    //포지션 저장
    ReadyFirstSpawn             = 7,    //0번은 준비되었는가?
    ReadySecSpawn               = 8,    //2번은 준비되었는가?
    ReadyThirdSpawm             = 9,    //3번은 준비되었는가?
    ReadyFourthSpawn            = 10,   //4번은 준비되었는가?
    ReadyFifthSpawn             = 11,   //5번은 준비되었는가?
    ReadySixthSpawn             = 12,   //6번은 준비되었는가?
}

public enum TutorialSkipStep : byte
{
    None                = 0,
    SubStoryRead        = 1,            // 스압팝업 창 활성화
    Equipment           = 2,            // 장비 전환
    PotentialChanged    = 3,            // 잠재력 강화
    ExpedtionStart      = 4,            // 원정이동
}

/// <summary>
/// Value 3 is unused; keep the existing numbers if members are added.
/// </summary>
public enum TutoWaitGUIType : byte
{
    None                                = 0,
    ComposeLevelUpPopup                 = 1,
    SubStroryDialogGUIOpenToClose       = 2,
    ExpeditionRewardOkButton            = 4,
    SpawnSelectItemGUI                  = 5,
    OpenDialogueAfterTouchSpawn         = 6,
    EnableSpawnTouchingTile             = 7,
    CompleteSpawnPlayers                = 8,
    SoulGearWeaponeDetailForceMenu      = 9,
    EquipmentTranscendRightBox          = 10,
    EquipmentTranscendLeftUpperMarkBox  = 11,
    SoulGearGUIMenu                     = 12,
}

/// <summary>
/// Values 200 to 202 are set well apart from the per-button phases 0 to 9 and act on the whole
/// screen or on every action button at once.
/// </summary>
public enum TutorialActionBtnPhase : byte
{
    None                        = 0,
    Move                        = 1,
    SkillFirst                  = 2,
    SkillSec                    = 3,
    SkillThird                  = 4,
    End                         = 5,
    NormalCenter                = 6,
    CloseDetailCreatureInfo     = 7,
    UseLordSkillButton          = 8,
    MercenaryButton             = 9,
    FullScreen                  = 200,
    AllActionUIButtonsInActive  = 201,
    AllActionUIButtonsActive    = 202,
}

public enum TutorialActionShowIcon : byte
{
    arrowUp     = 0,
    arrowDown   = 1,
}

public enum TutorialEvent : int
{
    SetEquipment        = 0,
    TakeDummyEquipment  = 1,
}
