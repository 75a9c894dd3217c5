/// <summary>
/// Mission difficulty levels, and a mission's progress starting at InProgress 0.
/// </summary>
public enum MissionLevel : byte
{
    Easy = 0,
    Normal,
    Hard,
    None
}

public enum MissionStatus : int
{
    InProgress = 0,
    Succeeded,
    Failed
}
