/// <summary>
/// Numbered from 1 with Unknown at 9, so the default value 0 matches no member.
/// </summary>
public enum PlatformType
{
	Nexon = 1,
	Kakao,
	Facebook,
	Guest,
	GooglePlus,
	Unknown = 9
}
