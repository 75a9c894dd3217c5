public enum MAINMISSONTYPE : byte
{
    NONE = 0,
    SCENARIO = 1,                          //시나리오 ->일반,챌린지
    KILL_ALLOPPONENT = 2,               //적 전멸(타겟의 100%가 적) ->일반, 챌린지
    KILL_SPECAILTARGET = 3,            //특정 타겟 전멸(타겟의 N%가 적) ->일반, 챌린지
    GUILD_RAID = 4,
}

// 메인 미션 종류
public enum MAINSUBTYPE : byte
{
    MAINTYPE = 0,                       // 메인 종류 -> 시나리오, 전멸, 타겟 전멸
    CHALLENGE = 1,                       // 메인+챌린지 -> 시나리오, 전멸, 타겟 전멸
    /// <summary>
    /// MENUEXIT is 250, well apart from the subtypes 0 and 1.
    /// </summary>
    MENUEXIT = 250                      // 메뉴에서 다시 계산하게 하기 위해
}
