/// <summary>
/// The sprite atlases AtlasManager loads by type.
/// </summary>
public enum AtlasType
{
	PlayerIcon,
}
