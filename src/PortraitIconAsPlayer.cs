/// <summary>
/// Shows a creature's player-atlas icon and the given level.
/// </summary>
public class PortraitIconAsPlayer : PortraitIconBase
{
	public void UpdateDisplay(CreatureData creatureData, int level)
	{
		ShowIcon(AtlasType.PlayerIcon, creatureData.creatureIcon);
		ShowLevel(level);
	}
}
