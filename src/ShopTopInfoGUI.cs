/// <summary>The shop's top bar (WindowType.ShopTopMenu).</summary>
public class ShopTopInfoGUI : TopInfoGUI
{
}
