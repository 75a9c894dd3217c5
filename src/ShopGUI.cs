/// <summary>
/// The shop. It opens on the tab ShopManager was asked to open (SetOpenUITab); the close button or the
/// back key closes it.
/// </summary>
public class ShopGUI : PopupGUI
{
	private ShopUITabMenu _tabMenuType = ShopUITabMenu.None;

	public override bool OpenWindow()
	{
		_tabMenuType = ShopManager.instance.openTabMenu;
		if (!base.OpenWindow())
			return false;
		GUIManager.instance.OpenWindow(WindowType.ShopTopMenu);
		EventGenerator.instance.UpdateShopOpenComplete();
		return true;
	}

	public override bool CloseWindow()
	{
		if (GUIManager.instance != null)
			GUIManager.instance.CloseWindow(WindowType.ShopTopMenu);
		return base.CloseWindow();
	}

	/// <summary>The tab the shop shows.</summary>
	public ShopUITabMenu GetTabMenuType()
	{
		return _tabMenuType;
	}
}
