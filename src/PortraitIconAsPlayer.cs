/// <summary>
/// A hero's portrait: the creature's icon and its level.
/// </summary>
public class PortraitIconAsPlayer : PortraitIconBase
{
	public void UpdateDisplay(CreatureData creatureData, int level)
	{
		ShowIcon(AtlasType.PlayerIcon, creatureData.creatureIcon);
		ShowLevel(level);
	}
}
