/// <summary>
/// Reasons a session logs out, from system or user to language or server changes.
/// </summary>
public enum LogOutType
{
    None,

    System,
    UserLogOut,
    Restriction,

    ChangeLanguage,
    ChangeServerNode,

    ChangeServerInTitle,
}
