/// <summary>A window that another window's prefab holds, known under its type as if GUIManager had created it.</summary>
public partial class GUIManager
{
	public void RegisterGUI(WindowType type, WindowGUI window)
	{
		windows[type] = window;
	}
}
