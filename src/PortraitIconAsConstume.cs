/// <summary>
/// A costume's portrait: the costume's icon, without a level.
/// </summary>
public class PortraitIconAsConstume : PortraitIconBase
{
	public void UpdateDisplay(CostumeData costumeData)
	{
		ShowIcon(AtlasType.PlayerIcon, costumeData.costumeIcon);
		ShowLevel(0);
	}
}
