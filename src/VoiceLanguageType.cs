/// <summary>
/// Voice languages with None at -1; Max equals 5, the number of languages.
/// </summary>
public enum VoiceLanguageType
{
    None = -1,
    Korean = 0,
    English,
    Japanese,
    Chinese,
    Chinese_CN,
    Max,
}
