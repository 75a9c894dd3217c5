/// <summary>
/// The interface sound effects that SoundManager.PlaySFX plays.
/// </summary>
public enum UISoundType
{
	Button_MainMenu,
	EquipSet,
}
