/*
 * Supplies the banner image address for each banner type and whether that type is enabled.
 */
using UnityEngine;

namespace IXMERO.Banner
{
    public static class BannerLookup
    {
        /// <summary>
        /// Only Title and Lobby get a url; any other type returns a description with id 0 and a
        /// null url.
        /// </summary>
        public static BannerDescription Get(BannerType type)
        {
            BannerDescription description = new BannerDescription();

            switch (type)
            {
                case BannerType.Title:
                case BannerType.Lobby:
                    description.url = "http://banners.example/img/lq-screenshot2.jpg";
                    break;
            }

            return description;
        }

        /// <summary>
        /// Always true, so the check in BannerManager.Request never drops a banner.
        /// </summary>
        public static bool IsEnabled(BannerType type)
        {
            return true;
        }
    }
}
