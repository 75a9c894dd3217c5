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
