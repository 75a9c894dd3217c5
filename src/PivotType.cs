/// <summary>
/// Laid out row by row as PivotVType*3 + PivotHType, for example BottomCenter = 2*3+1 = 7.
/// </summary>
public enum PivotType : byte
{
	TopLeft,
	TopCenter,
	TopRight,
	Left,
	Center,
	Right,
	BottomLeft,
	BottomCenter,
	BottomRight
}
