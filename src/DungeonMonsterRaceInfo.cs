using UnityEngine;

/// <summary>
/// One monster kind in a dungeon, pairing its stats with its appearance and how many appear.
/// </summary>
public class DungeonMonsterRaceInfo
{
	public MonsterData monsterData;//몬스터 정보
	public CreatureData creatureData;//몬스터의 생김새 정보
	public int count;//몬스터의 수
}
