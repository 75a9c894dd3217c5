/// <summary>
/// The sprite names the screens set beside the atlases AtlasManager gives: an atlas table row's sprite, a shop
/// row's icon, the icon of a currency.
/// </summary>
public static class SpriteManager
{
	public static string GetSpriteAsAtlasTableDisplay(string display)
	{
		AtlasTable row = AtlasManager.GetAtlasTable(display);
		return row != null ? row.spriteName : null;
	}

	public static string GetSpriteAsShopData(ShopData shopData)
	{
		return shopData != null ? GetSpriteAsAtlasTableDisplay(shopData.display) : null;
	}

	/// <summary>
	/// The icon of a currency (the price's or the reward's), a sprite of the interface's own atlas that the
	/// widget showing it carries: the sprite named after the reward type (art is not shipped).
	/// </summary>
	public static string GetShopMoneyIconName(RewardType rewardType)
	{
		return rewardType.ToString();
	}
}
