using System;

/// <summary>
/// The menus' new-marks (GUIManager.menuNotifyManager): on or off for each MenuNotifyType, as
/// EventGenerator.UpdateMenuNotify says.
/// </summary>
public class MenuNotifyManager
{
	private readonly bool[] _notifies = new bool[Enum.GetValues(typeof(MenuNotifyType)).Length];

	public void Create()
	{
		Array.Clear(_notifies, 0, _notifies.Length);
		EventGenerator.instance.OnUpdateMenuNotify -= OnUpdateMenuNotify;
		EventGenerator.instance.OnUpdateMenuNotify += OnUpdateMenuNotify;
	}

	private void OnUpdateMenuNotify(MenuNotifyType type, bool isOn)
	{
		_notifies[(int)type] = isOn;
	}
}
