/// <summary>
/// The quality of an equipment (the equipment table's quality column). None means no quality
/// filter; Legend is the quality the game announces when one drops.
/// </summary>
public enum EquipQuality : byte
{
	None = 0,
	Legend = 5,
}
