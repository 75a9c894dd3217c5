using UnityEngine;

/// <summary>
/// 소환되면서 적용될 몬스터/용병 데이터
/// </summary>
public struct preserveSpawnData
{
    /// <summary>
    /// 적용할 몬스터타입데이터 혹은 몬스터데이터 ID.
    /// </summary>
    public int dataid;

    /// <summary>
    /// Read together with dataid, which names monster type data or monster data.
    /// </summary>
    public StageObjectType stageObjType;

    /// <summary>
    /// 용병여부
    /// </summary>
	public bool isMercenary; // 현재는 BB의 경우를 고려하지 않지만, 추후 유저 크리쳐 소환을 위해 남겨둠.
}
