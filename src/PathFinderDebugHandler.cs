/// <summary>
/// Callback given from and to coordinates, a PathFinderNodeType and two cost integers.
/// </summary>
public delegate void PathFinderDebugHandler(int fromX, int fromY, int x, int y, PathFinderNodeType type, int totalCost, int cost);
