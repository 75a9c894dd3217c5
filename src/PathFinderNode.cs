/// <summary>
/// Plain value type with seven public int fields and no methods or checks.
/// </summary>
public struct PathFinderNode
{
	public int F;

	public int G;

	public int H;

	public int X;

	public int Y;

	public int PX;

	public int PY;
}
