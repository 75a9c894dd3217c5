/// <summary>
/// The player's settings. A change of language is announced through EventGenerator.OnUpdateLanguage,
/// so that the language-bound tables load again.
/// </summary>
public partial class GameConfig
{
    private static GameConfig _instance;
    public static GameConfig instance
    {
        get { return _instance ?? (_instance = new GameConfig()); }
    }

    private VALRITOLanguage _language = VALRITOLanguage.English;
    public VALRITOLanguage language
    {
        get { return _language; }
        set
        {
            if (_language == value)
                return;
            _language = value;
            EventGenerator.instance.UpdateLanguage();
        }
    }

    public VALRITOCountry country = VALRITOCountry.ETC;
}
