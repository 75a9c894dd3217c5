/// <summary>
/// Ten popup kinds numbered 0 to 9; the New variants take 7, 8 and 9.
/// </summary>
public enum PackageShopPopupType
{
	Single,
	Triple,
	List,
	MDOnly,
	Quad,
	ADOnly,
	ForHero,
	NewDouble,
	NewTriple,
	NewQuad
}
