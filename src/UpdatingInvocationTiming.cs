using UnityEngine;

/// <summary>
/// Stored as a byte, so the enum holds at most 256 values.
/// </summary>
public enum UpdatingInvocationTiming : byte
{
	Cast,   // 자기 자신에게 건 효과.
	CastOther,  // 타인에게 건 효과.
	
	StartTurn,	// 턴이 시작할 때.
	EndTurn,   // 턴이 끝날 때.
	
	Update,    // 매프레임 업데이트 될 때.
	EnvironmentChanged, // 조건의 효과 여부 판단에 영향이 있을만한 변화가 발생 했을 때.
	/// <summary>
	/// ConditionCount equals the number of entries above it; values after it continue from 7 and
	/// must not be added before it.
	/// </summary>
	ConditionCount = 6,

	/// <summary>
	/// Added after ConditionCount, so it falls outside the first six timings that the count covers.
	/// </summary>
	ActiveSkillCastToTarget,	// 타겟에게 ActiveSkill이 사용되었을 때
	StartPhaseTurn,	// 각 페이즈 턴 시작 시에(타겟유닛시전턴 -> 타겟유닛이펙트턴 -> 자유턴 순서로 호출됨)
}
