/// <summary>
/// Byte-sized two-way choice: Over is 0 and the default, Under is 1.
/// </summary>
public enum PhaseCondition : byte
{
	Over,
	Under
}
