/*
 * Factory that always returns a new AndroidLocale, which starts loading the device locale as it is
 * built.
 */
using UnityEngine;
using IXMERO.Locale.NativeLocaleServices;
using SA.Common.Pattern;

namespace IXMERO.Locale
{
    public class NativeLocale
    {
        public static NativeLocaleService Get()
        {
            return new AndroidLocale();
        }
    }
}
