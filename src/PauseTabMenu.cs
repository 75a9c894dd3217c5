/// <summary>
/// Three tabs numbered 0 to 2; SettingTab is 2 here but 1 in PauseTabMenuNotMission.
/// </summary>
public enum PauseTabMenu
{
	MissionTab,
	StrategyTab,
	SettingTab
}
