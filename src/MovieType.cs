/// <summary>
/// Movies the game can play, from intro phases through epilogue and credits.
/// </summary>
public enum MovieType : int
{
    None,
    IntroFirstPhase,
    IntroSecondPhase,
    PreEpilogue,
    Epilogue,
    Credit,
    GuildSenarioMovie,
}
