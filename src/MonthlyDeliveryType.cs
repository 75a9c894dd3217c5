/// <summary>
/// Monthly delivery kinds: None 0, Normal 1 and Renew 2.
/// </summary>
public enum MonthlyDeliveryType : int
{
    None,
    Normal,
    Renew,
}
