namespace IXMERO.Util.Text
{
    public static class Player
    {
        /// <summary>The player's id as the option screens show it: its title and the NPA user code (empty before a sign-in).</summary>
        public static string GetFormattedUsername()
        {
            string code = NetworkManager.instance.npaUserCode;
            return string.Format("{0} {1}", StringTableDefineManager.GetStringAtValue(4146), string.IsNullOrEmpty(code) ? string.Empty : code);
        }
    }
}
