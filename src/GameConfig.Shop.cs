/// <summary>
/// The country the shop's prices are shown for: the lord's.
/// </summary>
public partial class GameConfig
{
	public VALRITOCountry GetCountryOnGUI()
	{
		return country;
	}
}
