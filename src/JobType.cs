public enum JobType : byte
{
    None,

    Rock,
    Scissors,
    Paper,

    /// <summary>
    /// Max is 4, one past Paper. None is 0, the default of a JobType field.
    /// </summary>
    Max,
    Average,    // no job in particular: a mission without a job rule (GameRule.CanChallengeDungeonEnter)
}
