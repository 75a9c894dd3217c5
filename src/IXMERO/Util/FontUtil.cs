/*
 * Font layout adjustments. The line Y offset is -3 for a font named exactly "norwester" and 0 for
 * any other font or null. The line height adjustment is always 0.
 */
using UnityEngine;

namespace IXMERO.Util
{
    public static class FontUtil
    {
        private const string norwester = "norwester";

        public static int GetLineOffsetYMod(Font font)
        {
            if (font == null || !font.name.Equals(norwester))
            {
                return 0;
            }

            return -3;
        }

        public static int GetLineHeightMod(Font font)
        {
            return 0;
        }
    }
}
