// 방문자 모드.
public enum VisitMode
{
    /// <summary>
    /// Friend has value 0, so a default VisitMode is Friend, not None.
    /// </summary>
    Friend,
    PVP,
    PVPResult,
    ChattingFriend,
    InfinityRanking,
    VisitGuildMember,
    None,
}
