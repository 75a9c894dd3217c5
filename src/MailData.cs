public enum MailEventType
{
	GetMail,
	UpdateList,
    GetAllMail,
}

// 우편함 종류
public enum MailKind : int
{
	System = -1,	// 결과창 띄우면서 말풍선으로 메세지 출력
	/// <summary>
	/// Friendpoint is 0 and Count is 4, one per tab from 0 to 3. System at -1 falls outside that
	/// range.
	/// </summary>
	Friendpoint, // 우편함 -> 친구 포인트 탭 (행동력친구)
	Mail,	// 우편함 -> 우편 탭 (우편함)
	Event, // 우편함 -> 이벤트 우편함 탭 (이벤트 우편함)
	Rward, // 우편함 -> 보상 우편함 탭 (보상 우편함)
    Count
}

public enum MailSendType : int
{
	Cheat = -1,		// 치트

	DailyReward,		// 일일보상
	AttendanceReward,	// 출석체크보상
	Coupon,				// 쿠폰
	EventReward,		// 정기이벤트보상
	Friendship,			// 친구 우정
	ExceptionReward,	// 정산오류보상
	TimeEventReward,	// 타임이벤트보상
    DungeonMercenaryReward,// 던전 용병 보상
	Admin,				// 관리자
	Shop,				// 상점
    Present,			// 기프트 발송 
    EightAttendanceReward, // 8일 출 석체크보상
	DungeonReward,	// 던전보상
    CoocooBox,      // 쿠쿠상자에서 우편으로 지급
	GuildAttendanceReward,	// 근정 출석 체크 보상
	GuildEvent,	// 길드 이벤트
	DormantAttendanceUser,	// 복귀 유저 우편 수령
	NewAttendanceUser,	// 신규 유저 우편 수령
	GuildRaidReward,	// 길드 레이드 보상
    /// <summary>
    /// None is 19, the last value. Any member added before it raises its value.
    /// </summary>
    None
}

/// <summary>
/// Only negative values are defined here.
/// </summary>
public enum MailWho : int
{
	Admin	= -1,
	System	= -3,
	Cheat	= -100
}
