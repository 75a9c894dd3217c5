/// <summary>
/// An item's portrait (WidgetType.PortraitIconAsItem): the item-sized icon the screens place their reward
/// icons like (WidgetGUIPrefabs.itemIconPrefab).
/// </summary>
public class PortraitIconAsItem : PortraitIconBase
{
}
