/// <summary>
/// Each value is its own bit: Start 1, End 2, Open 4, up to Path 32.
/// </summary>
public enum PathFinderNodeType
{
	Start = 1,
	End,
	Open = 4,
	Close = 8,
	Current = 16,
	Path = 32
}
