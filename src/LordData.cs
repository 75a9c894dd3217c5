using System;

/// <summary>
/// These are bits, so one value may hold both. Test each with a mask, not with equality.
/// </summary>
[FlagsAttribute]
public enum LordActiveSkillFlag : uint
{
    NeedTile        = 0x01,
    ShakeCamera     = 0x02,
}

public enum LordActiveSkillIndex : int
{
    /// <summary>
    /// Later members count up from here: Angel is 268435458 and Athena is 268435460.
    /// </summary>
    Ifrit = 268435457,
    Angel,
    Ares,
    Athena
}

public enum LordEventType : int
{
    OpenSkill,
    
	// 서버와 메시지 주고 받기
	SetMyWord,
    FailToSetMyWord,
}

/// <summary>
/// There is one bit per lord field. All sets every bit, including bits with no named member, such
/// as 0x40.
/// </summary>
[FlagsAttribute]
public enum LordFlag : uint
{
    Cash = 0x01,
    Gold = 0x02,
    LordGauge = 0x04,
    Lordpoint = 0x08,
    HonorCoin = 0x10,
    Level = 0x20,
    NickName = 0x80,
    FriendshipPoint = 0x100,
    EXP = 0x400,
    InventoryCapacity = 0x800,
    Stamina = 0x1000,
    ManaStone = 0x2000,
    Coin = 0x8000,
    HonorStamina = 0x10000,
	DimensionStamina = 0x20000,
    EventCoin = 0x40000,

	All = 0xffffffff,
}

public enum LordFlagParameter
{
    None,
    LordGaugeImmediatelyUpdate,

    Max
}

public enum LordMasteryType : int
{

    /// <summary>
    /// BattleMastery starts at 1, so the default 0 matches no member.
    /// </summary>
    BattleMastery = 1,

    SupportMastery,
    /// <summary>
    /// None follows SupportMastery, so it equals 3, not 0.
    /// </summary>
    None
}



public enum LordSkillMsteryEventType
{
    Learn,//캐릭터 스킬 습득
    Apply,//캐릭터 스킬 장착
    Cancel,//캐릭터 스킬 제거
    Init,//초기화
	MasteryPurchase,	//마스터리 대비 구매
}

public enum LordSkillTartgetType : int
{
	All,
	Enemy_All,
	Enemy,
	Party,
	Party_All,
	Neutral,
	Cell,
    Cell4,
}

public enum LordType : byte
{
    MyLord,
    MonsterLord,
	PVPMonsterLord,
	DBMonsterLord,
    /// <summary>
    /// None is 4. The default value 0 is MyLord, not None.
    /// </summary>
    None,

    // The player's own creatures, as the network code names them.
    User = MyLord,
    Normal = MyLord,
}
