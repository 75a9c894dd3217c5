/*
 * Base for the platform locale services: subclasses supply a raw country code and say whether it
 * is ready, and GetCountry maps that code to a VALRITOCountry through a fixed table.
 * SetNativeLocale polls HasLocale and calls GetCountry only once it is true, because the shown
 * subclasses read a native locale that may not have loaded yet. The table is built per instance,
 * so each new service carries its own copy.
 */
using System.Collections.Generic;

namespace IXMERO.Locale.NativeLocaleServices
{
    /// <summary>
    /// Turns a platform ISO country code into VALRITOCountry; unlisted codes map to ETC.
    /// </summary>
    public abstract class NativeLocaleService
    {
        /// <summary>
        /// Keys are uppercase two-letter country codes plus the literal ETC, and the default string
        /// comparer is case-sensitive, so a lower-case code such as us falls back to ETC instead of
        /// UnitedStates. Several enum names differ from common English names, e.g. NL maps to
        /// Nederland, GB to UK and DO to Dominican. This matters wherever the same enum is reached
        /// by name, such as the space-free names that the IP lookup parses.
        /// </summary>
        private Dictionary<string, VALRITOCountry> countryCodes = new Dictionary<string, VALRITOCountry>
        {
            { "ETC", VALRITOCountry.ETC },
            { "AU", VALRITOCountry.Australia },
            { "BN", VALRITOCountry.Brunei },
            { "CN", VALRITOCountry.China },
            { "GU", VALRITOCountry.Guam },
            { "HK", VALRITOCountry.HongKong },
            { "ID", VALRITOCountry.Indonesia },
            { "JP", VALRITOCountry.Japan },
            { "KR", VALRITOCountry.Korea },
            { "MO", VALRITOCountry.Macau },
            { "MY", VALRITOCountry.Malaysia },
            { "MN", VALRITOCountry.Mongolia },
            { "NZ", VALRITOCountry.NewZealand },
            { "PH", VALRITOCountry.Philippines },
            { "SG", VALRITOCountry.Singapore },
            { "LK", VALRITOCountry.SriLanka },
            { "TW", VALRITOCountry.Taiwan },
            { "TH", VALRITOCountry.Thailand },
            { "VN", VALRITOCountry.Vietnam },
            { "AL", VALRITOCountry.Albania },
            { "BE", VALRITOCountry.Belgium },
            { "CY", VALRITOCountry.Cyprus },
            { "CZ", VALRITOCountry.CzechRepublic },
            { "DK", VALRITOCountry.Denmark },
            { "DE", VALRITOCountry.Germany },
            { "ES", VALRITOCountry.Spain },
            { "FR", VALRITOCountry.France },
            { "IS", VALRITOCountry.Iceland },
            { "IE", VALRITOCountry.Ireland },
            { "IT", VALRITOCountry.Italy },
            { "LI", VALRITOCountry.Liechtenstein },
            { "LU", VALRITOCountry.Luxembourg },
            { "MK", VALRITOCountry.Macedonia },
            { "HU", VALRITOCountry.Hungary },
            { "MT", VALRITOCountry.Malta },
            { "MD", VALRITOCountry.Moldova },
            { "ME", VALRITOCountry.Montenegro },
            { "NL", VALRITOCountry.Nederland },
            { "NO", VALRITOCountry.Norway },
            { "AT", VALRITOCountry.Austria },
            { "PL", VALRITOCountry.Poland },
            { "PT", VALRITOCountry.Portugal },
            { "RU", VALRITOCountry.Russia },
            { "CH", VALRITOCountry.Switzerland },
            { "FI", VALRITOCountry.Finland },
            { "SE", VALRITOCountry.Sweden },
            { "TR", VALRITOCountry.Turkey },
            { "GB", VALRITOCountry.UK },
            { "AI", VALRITOCountry.Anguilla },
            { "AG", VALRITOCountry.AntiguaAndBarbuda },
            { "AR", VALRITOCountry.Argentina },
            { "BB", VALRITOCountry.Barbados },
            { "BZ", VALRITOCountry.Belize },
            { "BM", VALRITOCountry.Bermuda },
            { "BO", VALRITOCountry.Bolivia },
            { "BR", VALRITOCountry.Brazil },
            { "VG", VALRITOCountry.BritishVirginIslands },
            { "KY", VALRITOCountry.CaymanIslands },
            { "CL", VALRITOCountry.Chile },
            { "CO", VALRITOCountry.Colombia },
            { "CR", VALRITOCountry.CostaRica },
            { "DM", VALRITOCountry.Dominica },
            { "DO", VALRITOCountry.Dominican },
            { "EC", VALRITOCountry.Ecuador },
            { "SV", VALRITOCountry.ElSalvador },
            { "GD", VALRITOCountry.Grenada },
            { "GT", VALRITOCountry.Guatemala },
            { "GY", VALRITOCountry.Guyana },
            { "HN", VALRITOCountry.Honduras },
            { "JM", VALRITOCountry.Jamaica },
            { "MX", VALRITOCountry.Mexico },
            { "MS", VALRITOCountry.Montserrat },
            { "NI", VALRITOCountry.Nicaragua },
            { "PA", VALRITOCountry.Panama },
            { "PY", VALRITOCountry.Paraguay },
            { "PE", VALRITOCountry.Peru },
            { "KN", VALRITOCountry.SaintKittsAndNevis },
            { "LC", VALRITOCountry.SaintLucia },
            { "VC", VALRITOCountry.SaintVincentAndTheGrenadines },
            { "SR", VALRITOCountry.Suriname },
            { "BS", VALRITOCountry.Bahamas },
            { "TT", VALRITOCountry.TrinidadAndTobago },
            { "TC", VALRITOCountry.TurksAndCaicosIslands },
            { "UY", VALRITOCountry.Uruguay },
            { "VE", VALRITOCountry.Venezuela },
            { "CA", VALRITOCountry.Canada },
            { "PR", VALRITOCountry.PuertoRico },
            { "US", VALRITOCountry.UnitedStates },
            { "AM", VALRITOCountry.Armenia },
            { "BH", VALRITOCountry.Bahrain },
            { "BW", VALRITOCountry.Botswana },
            { "CM", VALRITOCountry.Cameroon },
            { "CI", VALRITOCountry.IvoryCoast },
            { "EG", VALRITOCountry.Egypt },
            { "GW", VALRITOCountry.GuineaBissau },
            { "GN", VALRITOCountry.Guinea },
            { "GQ", VALRITOCountry.EquatorialGuinea },
            { "IN", VALRITOCountry.India },
            { "IL", VALRITOCountry.Israel },
            { "JO", VALRITOCountry.Jordan },
            { "KE", VALRITOCountry.Kenya },
            { "KW", VALRITOCountry.Kuwait },
            { "LB", VALRITOCountry.Lebanon },
            { "MG", VALRITOCountry.Madagascar },
            { "ML", VALRITOCountry.Mali },
            { "MA", VALRITOCountry.Morocco },
            { "MU", VALRITOCountry.Mauritius },
            { "MZ", VALRITOCountry.Mozambique },
            { "NE", VALRITOCountry.Niger },
            { "NG", VALRITOCountry.Nigeria },
            { "OM", VALRITOCountry.Oman },
            { "QA", VALRITOCountry.Qatar },
            { "CF", VALRITOCountry.CentralAfricanRepublic },
            { "SA", VALRITOCountry.SaudiArabia },
            { "SN", VALRITOCountry.Senegal },
            { "ZA", VALRITOCountry.SouthAfrica },
            { "TN", VALRITOCountry.Tunisia },
            { "AE", VALRITOCountry.UnitedArabEmirates }
        };

        /// <summary>
        /// Returns the raw code from the platform; callers reach it only through GetCountry.
        /// </summary>
        protected abstract string GetCountryInternal();

        /// <summary>
        /// Must be true before GetCountry is called; the Android and iOS services return false
        /// until their native callback has stored a locale.
        /// </summary>
        public abstract bool HasLocale();

        /// <summary>
        /// Example: a code of JP returns Japan, while a code of XX is not a key and returns ETC,
        /// just as the literal ETC does.
        /// </summary>
        public VALRITOCountry GetCountry()
        {
            // A null code makes ContainsKey throw ArgumentNullException instead of falling back to
            // ETC.
            string country = GetCountryInternal();
            if (countryCodes.ContainsKey(country))
            {
                return countryCodes[country];
            }
            return VALRITOCountry.ETC;
        }
    }
}
