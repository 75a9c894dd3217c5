/// <summary>
/// Values are implicit from 0, so inserting a member shifts the ones after it.
/// </summary>
public enum MenuNotifyType
{
	// 메뉴에 병종이 늘어났을 때 (캐릭터 획득)
	ShowNewHero,

	// 메뉴에 몬스터가 늘어났을 때 (몬스터 획득)
	ShowNewMonster,

	// 메뉴에 장비가 늘어났을 때 (장비 획득)
	ShowNewEquipment,

	// 원정대 보상 받을수 있을때 표시
	ExpeditionNew,
	
	// 홍보 페이지 페이지 새로운 내용 나올때 표시
	PromotionNew,

	// 이벤트 뉴 새로운 
	EventNew,

	ShowNewInMainLobby,
	ShowNewInLordInfo,
	
	// 우편함에 새로운 거 도착했을 때
	MailNewFriendPointGet,
	/// <summary>
	/// The four mail members follow the same order as the MailKind tabs.
	/// </summary>
	MailNewNormalGet,
	MailNewEventGet,
	MailNewRewardGet,

	// 친구요청 받았을때
	FriendNewGet,
	FriendMadeNewGet,
	
	// 업적퀘스트 확인 요
	ShowNewAchieve,

    ShowNewGuild
};
