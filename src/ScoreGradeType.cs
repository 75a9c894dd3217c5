/// <summary>
/// None is 0, SS 1 down to B 4; MaxNum is 5 and counts None.
/// </summary>
public enum ScoreGradeType : byte
{
	None,
	SS,
	S,
	A,
	B,
	MaxNum
}
