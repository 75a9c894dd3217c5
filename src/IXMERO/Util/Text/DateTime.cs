/*
 * Formats and parses date-time strings. Format joins the localized date from Date and the time
 * from Time with one space. Parsing uses exact patterns with the invariant culture: one with
 * separators for maintenance times, and a compact digits-only one for event dates, which
 * ToEventDate writes back. The class name hides System.DateTime inside this namespace, which is
 * why that type is fully qualified.
 */
namespace IXMERO.Util.Text
{
    public static class DateTime
    {
        private const string defaultFormat = "{0} {1}";
        private const string maintenanceFormat = "yyyy-MM-dd HH:mm:ss";
        private const string eventDateFormat = "yyyyMMddHHmmss";

        public static string Format(System.DateTime dateTime)
        {
            string date = Date.Format(dateTime.Day, dateTime.Month, dateTime.Year);
            string time = Time.Format(dateTime.Hour, dateTime.Minute, dateTime.Second);

            return FormatInternal(date, time);
        }

        private static string FormatInternal(string date, string time)
        {
            // A null part becomes empty, so a null time still leaves the date followed by a
            // trailing space.
            return string.Format(defaultFormat, (date == null ? string.Empty : date), (time == null ? string.Empty : time));
        }

        public static System.DateTime ParseMaintenance(string dateTime)
        {
            return ParseDateTimeInternal(dateTime, maintenanceFormat);
        }

        public static System.DateTime ParseEventDate(string dateTime)
        {
            return ParseDateTimeInternal(dateTime, eventDateFormat);
        }

        public static string ToEventDate(System.DateTime dateTime)
        {
            return dateTime.ToString(eventDateFormat);
        }

        private static System.DateTime ParseDateTimeInternal(string dateTime, string format)
        {
            System.DateTime result = new System.DateTime();
            // TryParseExact's return value is ignored. On null or non-matching input, result is
            // DateTime.MinValue, so bad input comes back as that value without an error.
            System.DateTime.TryParseExact(dateTime, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
            return result;
        }
    }
}
