namespace IXMERO.Banner
{
    /// <summary>
    /// Where a banner is asked for; sent to the server as its number (REQUEST_BANNER's type).
    /// </summary>
    public enum BannerType
    {
        Title,
        Lobby,
    }
}
