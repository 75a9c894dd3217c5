/// <summary>
/// Values are implicit from 0, so inserting a member renumbers every lock after it.
/// </summary>
public enum MenuLockType
{
    LordMenu,
    EquipSet,
    PotentailGradeUP,
    EXPCompose,
    Rebirth,
    Shop,
    Friend,
    SubScenario,
    PVP,
    AttackTeamSet,
    LordSkill,
    LostIsland,
    Expedition,
    ExpeditionLevel10UP,
    Mail,
	GameMenus,
    NotShopOpen, // 특정 스테이지 때문에 열릴 필요가 없는 메뉴들
    NotLaboratoryOpen, // 특정 스테이지 때문에 열릴 필요가 없는 메뉴들
	/// <summary>
	/// AttackTeamSlot2 to AttackTeamSlot5 take the consecutive values 18 to 21.
	/// </summary>
	AttackTeamSlot2, //편성 슬롯 추가
	AttackTeamSlot3, //편성 슬롯 추가
	AttackTeamSlot4, //편성 슬롯 추가
	AttackTeamSlot5, //편성 슬롯 추가
	DimensionBreak, // 차원 붕괴 잠금
	Laboratory,
	DailyDungeonEventTime,
	DailyDungeon,
	InfinityDungeon,
	ChattingSumit,
    Guild,
    RepeatPlay,
}
