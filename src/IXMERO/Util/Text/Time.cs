namespace IXMERO.Util.Text
{
    public static class Time
    {
        /// <summary>
        /// Hours, minutes and seconds as two digits each, e.g. 9:05:00 shows as "09:05:00".
        /// </summary>
        public static string Format(int hour, int minute, int second)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);
        }
    }
}
