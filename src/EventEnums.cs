/// <summary>
/// The short-term attendance events, by the popup code of their popup row (ShortAttendPopup.popupCode).
/// </summary>
public enum EventState
{
	None = 0,
	EVENT_STONE_LIBRARY = 1,
}

public enum CoinEventStateType
{
	Changed,
	Ended,
	ServerError,
}

/// <summary>
/// Where an event coin is spent: each coin event names its use (EventCoinEventInfo.useType).
/// </summary>
public enum CoinEventUseType
{
	None,
	CoinEventUseShop,
	CoinEventUseEquipment,
}

/// <summary>
/// The lord's answer the server took (EventGenerator.UpdateGameAgreement): the age he confirmed before a
/// purchase, under age or adult.
/// </summary>
public enum GameAgreementEvent
{
	ConfirmKidAge,
	ConfirmAdultAge,
}
