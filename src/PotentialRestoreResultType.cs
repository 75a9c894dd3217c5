/// <summary>
/// Two outcomes: RestoreNonExist 0, the default, and RestoreExist 1.
/// </summary>
public enum PotentialRestoreResultType
{
	RestoreNonExist,
	RestoreExist
}
