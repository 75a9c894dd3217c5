/// <summary>
/// None is 0, so each GradeN member's value equals N.
/// </summary>
public enum PotentialGrade
{
	None,
	Grade1,
	Grade2,
	Grade3,
	Grade4,
	Grade5
}
