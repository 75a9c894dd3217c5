/// <summary>
/// Holds the map tag strings as static readonly fields, read at runtime rather than inlined into
/// callers.
/// </summary>
public static class TagName {

	public static readonly string Map = "map";
	public static readonly string MapEditingTile = "map_editing_tile";
	public static readonly string MapGameTile = "map_game_tile";

}
