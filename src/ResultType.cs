/// <summary>
/// Fail is 0 and the default; None sits last at 4, after Perpect 3.
/// </summary>
public enum ResultType
{
	Fail,
	Good,
	Great,
	Perpect,
	None
}
