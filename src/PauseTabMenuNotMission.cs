/// <summary>
/// MapTab is 0 and SettingTab 1, while PauseTabMenu.SettingTab is 2, so their values are not
/// interchangeable.
/// </summary>
public enum PauseTabMenuNotMission
{
	MapTab,
	SettingTab
}
