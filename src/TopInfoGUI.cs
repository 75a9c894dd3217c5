using System;

/// <summary>A menu's top bar; previousOpenWindowType is where its back leads.</summary>
public class TopInfoGUI : WindowGUI
{
	public WindowType previousOpenWindowType = WindowType.MainLobby;

	/// <summary>Closes the bar and then the menu under it (closeMenu); once the menu is closed, the window the bar came from opens.</summary>
	public static bool CloseWithMenu(WindowType topMenuType, Func<bool> closeMenu)
	{
		if (GUIManager.instance == null)
			return closeMenu();

		TopInfoGUI topInfo = GUIManager.instance.GetWindow<TopInfoGUI>(topMenuType);
		GUIManager.instance.CloseWindow(topMenuType);
		if (!closeMenu())
			return false;
		if (topInfo != null)
			GUIManager.instance.OpenWindow(topInfo.previousOpenWindowType);
		return true;
	}
}
