/// <summary>
/// Left is 0, Center 1 and Right 2, the same numbering as PivotType's columns.
/// </summary>
public enum PivotHType : byte
{
	Left,
	Center,
	Right
}
