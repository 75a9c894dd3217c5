/// <summary>The laboratory's top bar (WindowType.LaborartoryTopMenu); previousOpenWindowType is where its back leads.</summary>
public class LaboratoryTopInfoGUI : WindowGUI
{
	public WindowType previousOpenWindowType = WindowType.MainLobby;
}
