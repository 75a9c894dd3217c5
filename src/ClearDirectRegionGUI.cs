/// <summary>
/// The region-clear direction shown over the world map when a region's last dungeon is cleared; its
/// parent tween closes it.
/// </summary>
public class ClearDirectRegionGUI : WindowGUI
{
	public UITweener uiWorldClearParent;
}
