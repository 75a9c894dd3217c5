/// <summary>
/// The shop's tabs as ShopData.tap holds them (the values of ShopUITabMenu).
/// </summary>
public enum ShopTapType : int
{
    Costume = ShopUITabMenu.Costume,
}

/// <summary>
/// The guild shop's tabs as ShopContentsData.tab holds them: the soul stone store; its other tab sells for
/// soul gear pieces.
/// </summary>
public enum FriendshipMenuTapType : int
{
    Store_DragonStone = 1,
}
