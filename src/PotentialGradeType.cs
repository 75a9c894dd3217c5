/// <summary>
/// Six states from UnLock 0 to None 5; None is last, not the default.
/// </summary>
public enum PotentialGradeType
{
	UnLock,
	Normal,
	Best,
	Perfect,
	Lock,
	None
}
