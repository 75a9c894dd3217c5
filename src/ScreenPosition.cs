/// <summary>
/// Row-major three-by-three grid with value row*3 + column, for example LowerMiddle = 2*3+1 = 7.
/// </summary>
public enum ScreenPosition
{
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}
