/*
 * Formats a day, month and year through a string-table pattern, which receives them as {0}, {1}
 * and {2}. DateFormatUS is chosen only when the country is the United States and the language is
 * English. The DateTime overload forwards its parts.
 */
namespace IXMERO.Util.Text
{
    public static class Date
    {
        public static string Format(int day, int month, int year)
        {
            string format;
            if (GameConfig.instance.country == VALRITOCountry.UnitedStates && GameConfig.instance.language == VALRITOLanguage.English)
            {
                format = StringTableManager.GetString(UIText.DateFormatUS);
            }
            else
            {
                format = StringTableManager.GetString(UIText.DateFormat);
            }

            return string.Format(format, day, month, year);
        }

        public static string Format(System.DateTime dateTime)
        {
            return Format(dateTime.Day, dateTime.Month, dateTime.Year);
        }
    }
}
