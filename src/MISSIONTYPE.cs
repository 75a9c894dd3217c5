/// <summary>
/// Codes are set explicitly and listed out of numeric order, so their order here has no meaning.
/// NONE is 0.
/// </summary>
public enum MISSIONTYPE
{
    NONE,
	/// <summary>
	/// The thousands digit groups related missions. For example, 3001 and 3002 both concern allied
	/// units.
	/// </summary>
	COLLECTED_ITEM_WITHIN_TURN		=	1003,	// N턴내에 아이템 획득
	ARRIVAL_SKILLTILE_NOBODY		=	2001,	// 타일에 도착(스킬발동타일)	
	ARRIVAL_SKILLTILE_ALLPLAYER		=	2002,	// 타일에 도착(스킬발동타일)	 -> 시야 황금 수리검으로 대체되는 미션	
	COLLECTED_NOITEM				=	2003,	// 무아템으로 승리	
	OCCUPY_ALL_PLACETILE			=	2004,	// 모든 타일을 점거하라
	KILL_ALLMOB_WITHIN_TURN			=	1002,	// 모든적 처치 (타겟의 100%가 적)
	KILL_ALLMOB_AFTER_TURN			=	1004,	// N턴 후 전멸	
	KILL_EPICMONSTER_WITHIN_TURN	=	1001,	// N턴 내 [보스/강한] 몬스터 토벌
	KILL_LAST_BOSS_MONSTER			=	5001,   // 보스 토벌

	OFFENSIVE_NODIED				=	3002,	// 아군 unit 보호
	OFFENSIVE_NODAMAGE				=	3001,	// 아군 무피격
	OFFENSIVE_ATTACKDEFAULT         =   4001,   // 평타 처치

    /// <summary>
    /// LORDSKILL_CANNOTUSE is 6004. It sits with the other 6000 codes but is written first.
    /// </summary>
    LORDSKILL_CANNOTUSE = 6004,
	LORDSKILL_EPICMONSTER			=	6001,	// 로드 스킬 미사용
	LORDSKILL_LASTMONSTER			=	6002,    

	SETOFFENSIVE_JOBTYPE			=	7003,		// 제한된 Job type으로 한정된 아군으로 전투 승리 (오픈 유물 : 스타 노바ver)	
	SETOFFENSIVE_LIMITLEVEL			=	7002,	//	특정 레벨 이하의 아군으로 전투 승리	
	SETOFFENSIVE_EPICCHARACTER		=	7004,	// 전설 이상 등급 캐릭터 미사용

	MAPOBJECT_PROTECT_TARGET		=	8001,	// map object 보호
	MAPOBJECT_DESTROY_TARGET		=	8002,	// map object 파괴(특정 타겟 보호인 반대 미션)

	OVER_TURN_ALIVE_ALL				=	9001,	// 지정한 턴 수 만큼 생존 시 전멸
	OVER_TURN_ALIVE_OVER_ONE		=	9002,	// 지정한 턴 수 만큼 생존 시 100%
}
