using System;

/// <summary>
/// The interface's events: a screen asks for a window (Create) or announces a change the screens listen for.
/// </summary>
public partial class EventGenerator
{
	public event Action<GUIEventType, WindowType> OnUpdateGUI;

	public void UpdateGUI(GUIEventType type, WindowType windowType = WindowType.None)
	{
		if (OnUpdateGUI != null)
			OnUpdateGUI(type, windowType);
	}

	public event Action<MenuNotifyType, bool> OnUpdateMenuNotify;

	public void UpdateMenuNotify(MenuNotifyType type, bool isOn)
	{
		if (OnUpdateMenuNotify != null)
			OnUpdateMenuNotify(type, isOn);
	}

	public event Action<GameAgreementEvent> OnUpdateGameAgreement;

	public void UpdateGameAgreement(GameAgreementEvent type)
	{
		if (OnUpdateGameAgreement != null)
			OnUpdateGameAgreement(type);
	}
}
