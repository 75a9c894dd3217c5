/// <summary>
/// Top is 0, Center 1 and Bottom 2; these are PivotType's row numbers.
/// </summary>
public enum PivotVType : byte
{
	Top,
	Center,
	Bottom
}
