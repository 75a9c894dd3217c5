/// <summary>
/// Tile occupation counts: the whole total and how many each side holds.
/// </summary>
public struct OccupyProcess
{
    public int wholeOcuppyCount;
    public int opponentOccupyCount;
    public int playerOccupyCount;
}
