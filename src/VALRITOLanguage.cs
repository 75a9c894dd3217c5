/// <summary>
/// Max is set to 8, the same value as NotUse; None is 254.
/// </summary>
public enum VALRITOLanguage : byte
{
	English,
	French,
	Italian,
	German,
	Spanish,
	Russian,
	Portuguese_br,
	Korean,
	NotUse,
	Max = 8,
	None = 254
}
