/// <summary>
/// Where banners show, in the order of BannerManager's placement rows (Title, Lobby, Contact); None is no
/// place.
/// </summary>
public enum BannerPlace
{
	Title,
	Lobby,
	Contact,
	None,
}
