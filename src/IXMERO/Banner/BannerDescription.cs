namespace IXMERO.Banner
{
    /// <summary>
    /// A banner to show: its id and the url of its picture (REQUEST_BANNER's reply carries one).
    /// </summary>
    public class BannerDescription
    {
        public int id;
        public string url;

        public BannerDescription() { }
        public BannerDescription(int id, string url)
        {
            this.id = id;
            this.url = url;
        }
    }
}
