/// <summary>
/// Codes are explicit and not listed in numeric order. The default 0 matches no member, and None is
/// -1.
/// </summary>
public enum MonsterType : int
{
	// 서버에서 구분 하는 타입들

	// 1. 필드 몬스터 ID
	NormalMonster	= 1,		// 일반
	StrengthNormalMonster = 2,		// 강화된 일반 몬스터 (전역에 배치)
	BossMonster	= 100,		// 보스
	CooBoxMonster = 101, // 쿠쿠상자 몬스터
	ChallengeMonster = 200, //도전
	ChallengeBossMonster = 230,	// 도전 보스

	// 2. 전투에서 화살표로 구분
	PowerMonster = 50,		// 필드 몬스터의 종으로 분류됨.

	NormalBossMonster = 90,	// 일반보스(던전)

	PVP = 220,				// PVP용 몬스터

	// 3. 파워 몬스터를 별도의 컨텐츠로 분리할 시 추가적인 몬스터 타입
	PowerChallengeMonster = 210, //파워 도전

	// 4. 무한 던전
	InfinityMonster = 240,		// 무한 던전 일반
	InfinityPowerMonster = 250,	// 무한 던전 몬스터 
	InfinityBossMonster = 260,	// 무한 보스

	RaidMonster = 270,		// 길드 레이드
	RaidPowerMonster = 280,	// 길드 레이드 강화몬스터
	RaidBossMonster = 290,	// 길드 레이드 보스

	// 구분 외
	None = -1,
}
