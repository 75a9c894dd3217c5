/// <summary>The shop's top bar (WindowType.ShopTopMenu); previousOpenWindowType is where its back leads.</summary>
public class ShopTopInfoGUI : WindowGUI
{
	public WindowType previousOpenWindowType = WindowType.MainLobby;
}
